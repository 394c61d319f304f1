/// <summary>
/// A section's type, held in a single field.
/// </summary>
public class SectionInfo {
	public SectionType m_type;
}
