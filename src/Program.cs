/*
 * Initializes the shared game state, then runs the command-reading loop.
 */
namespace ShogiAI
{
public static class Program
{
	public static void Main()
	{
		ShoGiAI.initialize();
		ShoGiAI.c.Next_Cmd();
	}
}
}
