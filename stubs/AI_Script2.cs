// Stand-in for an opponent driver of the third group: as AI_Script.
public class AI_Script2 : AI_Script { }
