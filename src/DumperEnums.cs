/// <summary>
/// Named values for dialogs, the four camera views and play states.
/// </summary>
public enum Dialogs { Success, Crashed, TimeOver, Paused }

public enum CameraAngles { Normal, BackView, topview, steeringview }

public enum gamestate { playing, over, paused, gameover, play }
