/*
 * Survives scene loads and draws a Next Scene button that loads build indices 1 to 8 in turn;
 * after 8 it loads scene 0 and destroys itself.
 */
using UnityEngine;

//scene loader for demonstration purpose
public class ScenePicker : MonoBehaviour {

	int currentScene;
	void Awake(){
		DontDestroyOnLoad(gameObject);
		
	}

	void OnGUI () {

		if(GUI.Button(new Rect(Screen.width/2 -50,50,100,20),"Next Scene")){
			if(currentScene == 8){
				currentScene = 0;
				Application.LoadLevel(currentScene);
				Destroy(gameObject);
			}
			else{
				currentScene = currentScene +1;
			}
			
			Application.LoadLevel(currentScene);
		
		}
	}
}
