/// <summary>
/// Saved tutorial step, a TeachId value.
/// </summary>
public class STeach
{
	public int teachType;
}
