/*
 * Runs DBLib's repository and connection code on SQL Server Compact files under /tmp/dblibtest,
 * and drives its database configuration screen. ProductRepository supplies the SQL for one table,
 * while Count, ToList, Purge and the overloads without a command come from Repository. Each test
 * instance wipes the folder and, through reflection, swaps DBLib's static configuration for a
 * local one, restoring the saved one in Dispose. The remote test starts a DbService on the
 * loopback address. The wizard tests open the screen from the configuration menu, tap it with
 * xdotool under a window manager, and answer its message boxes through Dialogs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DBLib;
using DBLib.DB;
using DBLib.DB.DBCfgDbManager;
using DesignPatterns;
using ManagedFramework.ConfigurationSystem;
using ManagedFramework.ConfigurationSystem.Graphics;
using Xunit;

namespace Tests.DBLib
{
    /// <summary>
    /// One row of the Product table, in which Code is the primary key.
    /// </summary>
    public class Product : EditableObject
    {
        public string Code { get; set; }
        public int Weight { get; set; }
    }

    /// <summary>
    /// A repository as the plugins write them: one table, SQL with parameters.
    /// </summary>
    public class ProductRepository : Repository<Product>
    {
        public ProductRepository(ConnectionManger manager) : base(manager) { }

        /// <summary>
        /// Must match the table name used in the SQL below.
        /// </summary>
        public override string TableName { get { return "Product"; } }

        protected override int CreateTable(IDbCommand command)
        {
            command.CommandText = "CREATE TABLE [Product](Code NVARCHAR(20) PRIMARY KEY NOT NULL, Weight INT)";
            return command.ExecuteNonQuery();
        }

        protected override int CheckTable(IDbCommand command)
        {
            return 0;
        }

        public override int Create(Product item, IDbCommand command)
        {
            command.CommandText = "INSERT INTO [Product](Code, Weight) VALUES (@Code, @Weight)";
            command.Parameters.Clear();
            Add(command, "@Code", item.Code);
            Add(command, "@Weight", item.Weight);
            return command.ExecuteNonQuery();
        }

        public override int Update(Product item, IDbCommand command)
        {
            // Only Weight changes, and the row is found by its Code key. An unknown code updates 0
            // rows and returns 0.
            command.CommandText = "UPDATE [Product] SET Weight = @Weight WHERE Code = @Code";
            command.Parameters.Clear();
            Add(command, "@Code", item.Code);
            Add(command, "@Weight", item.Weight);
            return command.ExecuteNonQuery();
        }

        public override int Delete(Product item, IDbCommand command)
        {
            command.CommandText = "DELETE FROM [Product] WHERE Code = @Code";
            command.Parameters.Clear();
            Add(command, "@Code", item.Code);
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Passes Code as the key column, and the item's Code as its value, to Repository's
        /// GetPosition.
        /// </summary>
        public override int? GetPosition(Product item, string sortBy, bool ascending, string where, IDbCommand command)
        {
            return GetPosition("Code", item.Code, sortBy, ascending, where, command);
        }

        protected override Product GetItem(IDataReader reader)
        {
            return new Product { Code = (string)reader["Code"], Weight = (int)reader["Weight"] };
        }

        internal static void Add(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so the constructor and Dispose run around every
    /// test.
    /// </summary>
    public class DBLibTests : IDisposable
    {
        private const string Folder = "/tmp/dblibtest";
        private readonly DBCfg pSaved;
        /// <summary>
        /// Static, so one window manager serves the OpenWizard calls made within a test. Dispose
        /// kills it after each test.
        /// </summary>
        private static System.Diagnostics.Process pWindowManager;

        public DBLibTests()
        {
            // Each test starts on an empty folder, so its .sdf files are created fresh.
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            // Kept so Dispose can put it back, because Use replaces DBLib's static configuration
            // for the whole process.
            pSaved = DBCfgDbMgr.Configuration;
            Use(new DBCfg { param_Remote = 0, Path = Folder });
        }

        public void Dispose()
        {
            Use(pSaved);
            if (pWindowManager != null)
                pWindowManager.Kill();
            pWindowManager = null;
        }

        private static void Use(DBCfg cfg)
        {
            // Writes the private static pConfiguration field directly, so DBCfgDbMgr.Configuration
            // returns cfg from now on.
            typeof(DBCfgDbMgr).GetField("pConfiguration", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, cfg);
        }

        private static ProductRepository NewRepository(string sdf)
        {
            // Creates the .sdf file under Folder. The ConnectionManger below gets only the file
            // name, with Path = Folder coming from the constructor's configuration.
            using (SqlCeEngine engine = new SqlCeEngine("Data Source=" + Folder + "/" + sdf))
                engine.CreateDatabase();
            ProductRepository repository = new ProductRepository(new ConnectionManger(sdf, false));
            IDbCommand command = new ConnectionManger(sdf, false).CreateCommand();
            // InitTable gets its command from a second manager opened on the same file.
            repository.InitTable(command);
            return repository;
        }

        [Fact]
        public void RepositoryCreatesListsPagesPositionsAndDeletes()
        {
            ProductRepository repository = NewRepository("crud.sdf");
            // Weight takes the char's code: C = 67, A = 65, B = 66.
            foreach (string code in new[] { "C", "A", "B" })
                repository.Create(new Product { Code = code, Weight = code[0] });

            Assert.Equal(3, repository.Count(""));
            // Sorted by Code ascending, the rows are A, B, C, and these paging arguments are
            // expected to return B alone.
            List<Product> page = repository.ToList(1, 1, "Code", true, "", new ConnectionManger("crud.sdf", false).CreateCommand());
            Assert.Equal("B", Assert.Single(page).Code);
            // Positions count from 0, so C is at position 2 in A, B, C.
            Assert.Equal(2, repository.GetPosition(new Product { Code = "C" }, "Code", true, ""));
            repository.Delete(new Product { Code = "A" });
            // After A is deleted, B (66) and C (67) remain. Only C is heavier than 66, so the
            // count is 1.
            IDbCommand heavy = new ConnectionManger("crud.sdf", false).CreateCommand();
            ProductRepository.Add(heavy, "@Weight", 66);
            Assert.Equal(1, repository.Count("WHERE Weight > @Weight", heavy));
            // Once the table is empty, ToList is expected to return null rather than an empty
            // list.
            repository.Purge();
            Assert.Null(repository.ToList());
        }

        [Fact]
        public void TransactionsCommitAndRollBack()
        {
            ProductRepository repository = NewRepository("tx.sdf");
            ConnectionManger manager = new ConnectionManger("tx.sdf", false);

            IDbCommand command = manager.BeginTransaction();
            repository.Create(new Product { Code = "X", Weight = 1 }, command);
            // The insert is rolled back on this command's transaction, so a new count sees 0. The
            // commit below makes it 1.
            manager.Rollback(true, command);
            Assert.Equal(0, repository.Count(""));

            command = manager.BeginTransaction();
            repository.Create(new Product { Code = "X", Weight = 1 }, command);
            Assert.True(manager.CommitHandle(true, command));
            Assert.Equal(1, repository.Count(""));
        }

        [Fact]
        public void FreeToWeighTokenIsHeldByOneClient()
        {
            ConnectionManger manager = new ConnectionManger("token.sdf", false);
            // The first client takes the token; another client can neither take it nor release it
            // until the holder releases it.
            Assert.True(manager.GetDbControl("192.0.2.10"));
            Assert.False(manager.GetDbControl("192.0.2.11"));
            Assert.False(manager.ReleaseDbControl("192.0.2.11"));
            Assert.True(manager.ReleaseDbControl("192.0.2.10"));

            // The terminal's own address counts as the loopback client.
            Assert.True(manager.GetDbControl(Network.NetInfo.GetEthIpAddress()));
            Assert.True(manager.ReleaseDbControl("127.0.0.1"));
        }

        [Fact]
        public void RemoteRepositoryCreatesPagesRollsBackAndReportsSqlErrors()
        {
            // remote.sdf is served by a DbService on port 5500, and the configuration is switched
            // to remote on the loopback address, so the repository's SQL goes through that
            // service.
            using (SqlCeEngine engine = new SqlCeEngine("Data Source=" + Folder + "/remote.sdf"))
                engine.CreateDatabase();
            RemoteTerminal.DbService service = new RemoteTerminal.DbService(5500, Folder + "/remote.sdf");
            service.Start();
            try
            {
                Use(new DBCfg { param_Remote = 1, param_DataSource = "127.0.0.1" });
                ConnectionManger manager = new ConnectionManger("remote.sdf", false);
                Assert.Equal(ConnectionManger.ConnectionTypeEnum.REMOTE_DEVICE, manager.ConnectionType);
                ProductRepository repository = new ProductRepository(manager);
                repository.InitTable(manager.CreateCommand());
                repository.Create(new Product { Code = "R1", Weight = 5 });
                repository.Create(new Product { Code = "R2", Weight = 6 });
                // With R1 and R2 sorted by Code, the same paging arguments as in the local test
                // return the second row.
                Assert.Equal("R2", Assert.Single(repository.ToList(1, 1, "Code", true, "", manager.CreateCommand())).Code);

                IDbCommand command = manager.BeginTransaction();
                repository.Create(new Product { Code = "R3", Weight = 7 }, command);
                manager.Rollback(true, command);
                Assert.Equal(2, repository.Count(""));
                command = manager.BeginTransaction();
                repository.Create(new Product { Code = "R3", Weight = 7 }, command);
                Assert.True(manager.CommitHandle(true, command));
                IDbCommand heavy = manager.CreateCommand();
                ProductRepository.Add(heavy, "@Weight", 4);
                // R1 (5), R2 (6) and the committed R3 (7) are all heavier than 4, so the count is
                // 3.
                Assert.Equal(3, repository.Count("WHERE Weight > @Weight", heavy));

                // A second R1 breaks the primary key. The error comes back as DataException and no
                // row is added.
                Assert.Throws<DataException>(() => repository.Create(new Product { Code = "R1", Weight = 1 }));
                Assert.Equal(3, repository.Count(""));
            }
            finally
            {
                // Stopped in finally, so the service ends even when an assertion fails. Dispose
                // then restores the local configuration.
                service.Stop();
            }
        }

        /// <summary>
        /// Opens System > Database connection as the configuration menu does, from the component of DBLib.xml.
        /// </summary>
        private static Form OpenWizard()
        {
            // The Database component is loaded once per process. The first call copies DBLib.xml
            // into Folder/Config, loads the plugins and then the configuration, and later calls
            // reuse it.
            if (ConfigurationManager.Instance.GetConfigComponent("Database") == null)
            {
                string config = Folder + "/Config";
                Directory.CreateDirectory(config);
                File.Copy(AppDomain.CurrentDomain.BaseDirectory + "/Config/DBLib.xml", config + "/DBLib.xml", true);
                global::ManagedFramework.Plugin.List.Instance.Load(global::Path.EnvironmentInfo.Instance.PluginFolder);
                ConfigurationManager.Instance.LoadConfiguration(config, "MF");
            }
            // The screen of start.sh, whose window manager maps only the windows of their own.
            if (pWindowManager == null)
                pWindowManager = System.Diagnostics.Process.Start("matchbox-window-manager", "-use_titlebar no");
            ConfigurationMenuForm menu = new ConfigurationMenuForm();
            menu.Show();
            // OpenComponent returns the form that hosts the wizard, and closing that form also
            // closes the menu.
            Form host = menu.OpenComponent(ConfigurationManager.Instance.GetConfigComponent("Database"));
            host.FormClosed += delegate { menu.Close(); };
            // Pumps messages for a second so the screens are shown and placed before any tap.
            Taps.Wait(1000);
            return host;
        }

        private static Control Find(Form host, string name)
        {
            // Searches all descendants and takes the first control with that name. An index error
            // is thrown when none is found.
            return host.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Opens the drop-down by tapping the combo, then taps the item's rectangle in the single
        /// ListBox that the combo's form holds. A type missing from the list gives index -1 and
        /// fails.
        /// </summary>
        private static void Choose(Form host, string type)
        {
            Control combo = Find(host, "uiComboBoxDBType");
            Taps.Tap(combo);
            ListBox list = combo.FindForm().Controls.OfType<ListBox>().Single();
            Taps.Tap(list, 1, list.GetItemRectangle(list.Items.IndexOf(type)));
        }

        [Fact]
        public void WizardFromTheMenuShowsItsPagesSavesAndDiscardsOnNo()
        {
            Form host = OpenWizard();
            Choose(host, "PC");
            // Choosing PC moves the wizard to page 3 of 4.
            Assert.EndsWith("3/4", Find(host, "uiLabelCaption").Text);
            // Exit with unsaved changes asks first, and Cancel keeps the wizard open.
            Assert.Contains("Parameters changed", Dialogs.Answer("Cancel", () => Taps.Tap(Find(host, "uiButtonExit"))));
            Assert.True(host.Visible);
            // No closes the wizard and drops the change, so the configuration stays local.
            Dialogs.Answer("No", () => Taps.Tap(Find(host, "uiButtonExit")));
            Assert.True(host.IsDisposed);
            Assert.Equal(0, DBCfgDbMgr.Configuration.param_Remote);
            Assert.Equal(ConnectionManger.ConnectionTypeEnum.LOCAL, new ConnectionManger("x.sdf", false).ConnectionType);

            host = OpenWizard();
            try
            {
                // Reopened, the combo shows Local, so the earlier change was not kept.
                Assert.Equal("Local", Find(host, "uiComboBoxDBType").Text);
                Choose(host, "Remote");
                Assert.EndsWith("4/4", Find(host, "uiLabelCaption").Text);
                // Save closes the wizard, sets param_Remote to 1 and writes DBCfg.xml under
                // /NAND_Flash.
                Taps.Tap(Find(host, "uiButtonSave"));
                Assert.True(host.IsDisposed);
                Assert.Equal(1, DBCfgDbMgr.Configuration.param_Remote);
                string saved = File.ReadAllText("/NAND_Flash/Public/ManagedFramework/Config/DBCfg.xml");
                Assert.Contains("<param_Remote>1</param_Remote>", saved);
            }
            finally
            {
                // The saved file is removed so later tests don't load the remote setting. Dispose
                // restores the in-memory configuration.
                File.Delete("/NAND_Flash/Public/ManagedFramework/Config/DBCfg.xml");
                host.Dispose();
            }
        }

        [Fact]
        public void LoginTestShowsTheConnectionError()
        {
            Form host = OpenWizard();
            try
            {
                Choose(host, "PC");
                // The test expects this data source to fail, so the test button must report an
                // error rather than success.
                Find(host, "uiTextBoxDataSource").Text = "127.0.0.1,1";
                // The labels of the message box are read before OK closes it.
                string shown = Dialogs.Answer("OK", () => Taps.Tap(Find(host, "btnTest")));
                Assert.False(string.IsNullOrEmpty(shown));
                Assert.DoesNotContain("Connection successful", shown);
            }
            finally
            {
                host.Dispose();
            }
        }
    }
}
