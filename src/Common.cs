public class Common {
	/// <summary>
	/// Camera height over a section: 3.5 over low sections, one step more than the normal 5.93
	/// over high ones, 5.93 over the rest.
	/// </summary>
	public static float GetSectionCameraHeight(SectionType type)
	{
		if (type >= SectionType.SECTION_HIGH_COMPLETE && type <= SectionType.SECTION_HIGH_SLOPE)
		{
			return 5.93f + (5.93f - 3.5f);
		}
		if (type >= SectionType.SECTION_LOW_COMPLETE && type <= SectionType.SECTION_LOW_SLOPE)
		{
			return 3.5f;
		}
		return 5.93f;
	}
}
