/// <summary>
/// Declares the integer-backed enums shared across the game: scene objects, road sections,
/// tutorial, camera, road and turn directions, items and daily login rewards. They are plain
/// constants with no behavior. Several start at 1, so their default value of zero matches no
/// member; SectionType instead reserves 0 for SECTION_NONE.
/// </summary>
public enum SceneObj_Base_Type {
	OBJ_BIRD = 1,
	OBJ_TORCH = 2,
	OBJ_STONE1 = 3,
	OBJ_STONE2 = 4,
	OBJ_TREE = 5,
	OBJ_CRYSTAL = 6,
	OBJ_FLAG = 7,
	OBJ_LIGHTHOUSE = 8
}


/// <summary>
/// Numbering is independent of SceneObj_Base_Type: TREE_SMALL_1 is 1 while OBJ_TREE is 5, so one
/// cannot be cast to the other.
/// </summary>
public enum SceneObj_ID {
	TREE_SMALL_1 = 1,
	TREE_MIDDLE_1 = 2,
	TREE_LARGE_1 = 3,
	TREE_LARGE_2 = 4,
	TREE_LARGE_3 = 5,
	STONE_SMALL_1 = 6,
	STONE_MIDDLE_1 = 7,
	STONE_LARGE_1 = 8,
	STONE_LARGE_2 = 9,
	TORCH_SMALL_1 = 10,
	TORCH_MIDDLE_1 = 11,
	BIRD_1 = 12,
	CRYSTAL_1 = 13,
	FLAG_1 = 14,
	LIGHTHOUSE_1 = 15
}


public enum SectionShapeType {
	WALL = 1,
	HIGH = 2,
	LOW = 3
}


public enum SectionType {
	SECTION_NONE = 0,
	SECTION_NORMAL_COMPLETE = 1,
	SECTION_NORMAL_LEFT_BROKEN = 2,
	SECTION_NORMAL_RIGHT_BROKEN = 3,
	SECTION_NORMAL_LEFT_TURNING = 4,
	SECTION_NORMAL_RIGHT_TURNING = 5,
	SECTION_NORMAL_BOTH_TURNING = 6,
	SECTION_NORMAL_LINK = 7,
	SECTION_HIGH_COMPLETE = 8,
	SECTION_HIGH_LEFT_TURNING = 9,
	SECTION_HIGH_RIGHT_TURNING = 10,
	SECTION_HIGH_BOTH_TURNING = 11,
	SECTION_HIGH_LINK = 12,
	SECTION_HIGH_SLOPE = 13,
	SECTION_LOW_COMPLETE = 14,
	SECTION_LOW_LEFT_TURNING = 15,
	SECTION_LOW_RIGHT_TURNING = 16,
	SECTION_LOW_BOTH_TURNING = 17,
	SECTION_LOW_LINK = 18,
	SECTION_LOW_SLOPE = 19,
	/// <summary>
	/// The big broken variants come after the low block, so the range 1 to 7 of normal sections
	/// does not include them.
	/// </summary>
	SECTION_NORMAL_LEFT_BIG_BROKEN = 20,
	SECTION_NORMAL_RIGHT_BIG_BROKEN = 21
}


public enum TUTORIAL_MESSAGE {
	SHOW_TIP_UP,
	SHOW_TIP_LEFT,
	SHOW_TIP_RIGHT,
	HERO_DIE,
	DEATH_DIE
}


public enum TUTORIAL_STATE {
	INIT,
	PREPARE,
	DOING,
	FAILD,
	FINISH
}


public enum CameraState {
	START_STAY,
	START_ANIM,
	START_ANIM_END,
	FOLLOW,
	SHAKE,
	FIX,
	SHAKE_FOLLOW
}


public enum RoadType {
	ROAD_LEFT,
	ROAD_RIGHT
}


public enum ROLE_ACTION {
	ACTION_TURN_LEFT,
	ACTION_TURN_RIGHT
}


/// <summary>
/// Values are implicit, 0 to 8, so (int)RoadID_Tutorial_04 is 1, not 4.
/// </summary>
public enum RoadID {
	RoadID_Tutorial_01,
	RoadID_Tutorial_04,
	RoadID_Tutorial_07,
	RoadID_Tutorial_10,
	RoadID_Tutorial_13,
	RoadID_Tutorial_16,
	RoadID_Tutorial_19,
	RoadID_Tutorial_22,
	RoadID_Tutorial_25
}


public enum Item_Type {
	Item_DoubleCoins,
	Item_DoubleSoul,
	Item_BoostAhead
}


/// <summary>
/// UIController saves each value as one digit, so every value stays below 10.
/// </summary>
public enum DAILY_LOGIN_ITEM_TYPE {
	Daily_Login_Item_None = 0,
	Daily_Login_Item_Gold_01 = 1,
	Daily_Login_Item_Gold_02 = 2,
	Daily_Login_Item_Gold_03 = 3,
	Daily_Login_Item_Gold_04 = 4,
	Daily_Login_Item_01_DoubleCoins = 5,
	Daily_Login_Item_02_DoubleSoul = 6,
	/// <summary>
	/// With Dash at 7, only 8 and 9 remain as free single-digit values.
	/// </summary>
	Daily_Login_Item_03_Dash = 7
}
