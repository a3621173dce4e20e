// Stand-in for a Jira Server with the test-management plug-in (written for this app's tests and tries): the program, `dotnet run -- --urls http://127.0.0.1:PORT`.
using JiraServer;

JiraServerHost.CreateApp(args, JiraData.Load(), new Licence(), quiet: false).Run();
