// Stand-in for the app's backend: starts the server alone (dotnet run --project stubs/Server),
// on http://127.0.0.1:8089 unless --urls says otherwise.
namespace PrideFen.Server
{
    public class Program
    {
        public static void Main(string[] pArgs)
        {
            ServerApp.Build(pArgs, null).Run();
        }
    }
}
