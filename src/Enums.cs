/// <summary>
/// The game's small shared types.
/// </summary>
public enum MoveDirection { NONE, UP, DOWN, LEFT, RIGHT }

public enum AdNetwork { ADMOB, STARTAPP, CHARTBOOST, UNITY }

public enum MoveableType { PLAYER }

public enum ActionType { MOVEMENT, EXPLOSITION }

/// <summary>
/// The .ini files that iniParser keeps under Application.dataPath, named after the member.
/// </summary>
public enum IniFiles { AdConfig }
