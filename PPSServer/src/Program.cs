/// <summary>
/// Passes the arguments to Module1.main and returns its result as the exit code.
/// </summary>
internal static class Program
{
    private static int Main(string[] args) => Module1.main(args);
}
