/*
 * Declares a GCM subclass that adds only an empty constructor.
 */
namespace LanbeRel
{
	public class PGCM : GCM
	{
		public PGCM()
		{
		}
	}
}
