public class UIDetail
{
	// The chapter whose title the story's {q} tag last showed.
	public static int chapter;
}
