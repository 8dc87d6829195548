/// <summary>
/// The player's movement state in CtrlJuga.
/// </summary>
public enum State { Pose, Ando, Jumpo, Pego }
