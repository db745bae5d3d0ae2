using System;
using System.IO;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using ExampleProject.Mobile;
using Microsoft.Data.Sqlite;
using Xunit;

// The host keeps the logged-on user and the report provider in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExampleProject.Tests {
    // The application as Main builds it, on a temporary database file.
    public sealed class TestApplication : IDisposable {
        readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public TestApplication() {
            Application = Start();
        }
        public ExampleProjectMobileApplication Application { get; }

        public ExampleProjectMobileApplication Start() {
            ExampleProjectMobileApplication application = new ExampleProjectMobileApplication();
            application.ConnectionString = "Data Source=" + path;
            application.Setup();
            return application;
        }

        // Feeds the commands to the shell and returns the lines that it prints.
        public string[] Run(params string[] commands) {
            StringWriter output = new StringWriter();
            Application.Start(new StringReader(string.Join("\n", commands)), output);
            return output.ToString().Split(Environment.NewLine).Where(line => line.Length > 0).ToArray();
        }

        public IObjectSpace NewObjectSpace() => Application.CreateObjectSpace();

        public T Find<T>(string property, object value) => NewObjectSpace().FindObject<T>(CriteriaOperator.Parse(property + " = ?", value));

        public void Dispose() {
            SqliteConnection.ClearAllPools();
            File.Delete(path);
        }
    }
}
