// Stand-in for an opponent driver of the second group: as AI_Script.
public class AI_Script1 : AI_Script { }
