// Enums the scripts use whose declarations were not among the game's files.

// Shop item ids: the row order of xml/tlb_items.
public enum ECS
{
	LV_0_ITEM_SPEED				=	0,
	LV_0_ITEM_GUN_G				=	1,
	LV_0_ITEM_MISSILE_SRAM_G	=	2,
	LV_0_ITEM_MINE				=	3,
	LV_0_ITEM_MISSILE_SRAM_S	=	4,
	LV_0_ITEM_MISSILE_LRCM_G	=	5,
	LV_0_ITEM_MISSILE_LRCM_S	=	6,
	LV_0_ITEM_MISSILE_AMM_G		=	7,
	LV_0_ITEM_MISSILE_AMM_S		=	8,
}

// Values of XML_DB.g_nSet_SW_Music.
public enum em_SET_MUSIC
{
	CNST_SET_MUSIC_OFF	=	0,
	CNST_SET_MUSIC_ON	=	1,
}

// Index into XML_DB.g_lis_BaseValue_S: tag prefix of the showroom car objects.
public enum CAR_INFO_ITEM_SEQUENCE_ADDITIONAL
{
	OBJECT_NAME	=	78,
}

// Index into XML_DB.g_lis_BaseValue_S: text between coin and ad-token prices.
public enum BASE_VALUE_ITEM_SEQUENCE
{
	ADV_CLICK_TOKEN	=	70,
}
