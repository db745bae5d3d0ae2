/*
 * Builds the mobile application with the project's mobile module, points it at the database named
 * on the command line or a default local file, sets it up and then runs console commands.
 */
using System;
using DevExpress.ExpressApp.Mobile;
using ExampleProject.Module.Mobile;

namespace ExampleProject.Mobile {
    public class ExampleProjectMobileApplication : MobileApplication {
        public ExampleProjectMobileApplication() {
            Modules.Add(new ExampleProjectMobileModule());
        }
    }

    public static class Program {
        public static void Main(string[] args) {
            ExampleProjectMobileApplication application = new ExampleProjectMobileApplication();
            application.ConnectionString = args.Length > 0 ? args[0] : "Data Source=ExampleProject.db";
            application.Setup();
            application.Start(Console.In, Console.Out);
        }
    }
}
