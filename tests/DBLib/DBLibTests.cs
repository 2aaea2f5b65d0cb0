using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DBLib;
using DBLib.DB;
using DBLib.DB.DBCfgDbManager;
using DesignPatterns;
using Xunit;

namespace Tests.DBLib
{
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

        public override int? GetPosition(Product item, string sortBy, bool ascending, string where, IDbCommand command)
        {
            return GetPosition("Code", item.Code, sortBy, ascending, where, command);
        }

        protected override Product GetItem(IDataReader reader)
        {
            return new Product { Code = (string)reader["Code"], Weight = (int)reader["Weight"] };
        }

        private static void Add(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }

    public class DBLibTests : IDisposable
    {
        private const string Folder = "/tmp/dblibtest";
        private readonly DBCfg pSaved;

        public DBLibTests()
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            pSaved = DBCfgDbMgr.Configuration;
            Use(new DBCfg { param_Remote = 0, Path = Folder });
        }

        public void Dispose()
        {
            Use(pSaved);
        }

        private static void Use(DBCfg cfg)
        {
            typeof(DBCfgDbMgr).GetField("pConfiguration", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, cfg);
        }

        private static ProductRepository NewRepository(string sdf)
        {
            using (SqlCeEngine engine = new SqlCeEngine("Data Source=" + Folder + "/" + sdf))
                engine.CreateDatabase();
            ProductRepository repository = new ProductRepository(new ConnectionManger(sdf, false));
            IDbCommand command = new ConnectionManger(sdf, false).CreateCommand();
            repository.InitTable(command);
            return repository;
        }

        [Fact]
        public void RepositoryCreatesListsPagesPositionsAndDeletes()
        {
            ProductRepository repository = NewRepository("crud.sdf");
            foreach (string code in new[] { "C", "A", "B" })
                repository.Create(new Product { Code = code, Weight = code[0] });

            Assert.Equal(3, repository.Count(""));
            List<Product> page = repository.ToList(1, 1, "Code", true, "", new ConnectionManger("crud.sdf", false).CreateCommand());
            Assert.Equal("B", Assert.Single(page).Code);
            Assert.Equal(2, repository.GetPosition(new Product { Code = "C" }, "Code", true, ""));
            repository.Delete(new Product { Code = "A" });
            Assert.Equal(1, repository.Count("WHERE Weight > 66"));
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
            Assert.True(manager.GetDbControl("192.0.2.10"));
            Assert.False(manager.GetDbControl("192.0.2.11"));
            Assert.False(manager.ReleaseDbControl("192.0.2.11"));
            Assert.True(manager.ReleaseDbControl("192.0.2.10"));

            // The terminal's own address counts as the loopback client.
            Assert.True(manager.GetDbControl(Network.NetInfo.GetEthIpAddress()));
            Assert.True(manager.ReleaseDbControl("127.0.0.1"));
        }

        [Fact]
        public void RemoteBackEndPagesAndTransactsOnTheOtherTerminal()
        {
            NewRepository("remote.sdf").Create(new Product { Code = "R1", Weight = 5 });
            new ProductRepository(new ConnectionManger("remote.sdf", false)).Create(new Product { Code = "R2", Weight = 6 });
            RemoteTerminal.DbService service = new RemoteTerminal.DbService(5500, Folder + "/remote.sdf");
            service.Start();
            try
            {
                Use(new DBCfg { param_Remote = 1, param_DataSource = "127.0.0.1" });
                ConnectionManger manager = new ConnectionManger("remote.sdf", false);
                Assert.Equal(ConnectionManger.ConnectionTypeEnum.REMOTE_DEVICE, manager.ConnectionType);
                ProductRepository repository = new ProductRepository(manager);

                Assert.Equal(2, repository.Count(""));
                Assert.Equal("R2", Assert.Single(repository.ToList(1, 1, "Code", true, "", manager.CreateCommand())).Code);
                IDbCommand command = manager.BeginTransaction();
                Assert.True(manager.CommitHandle(true, command));
            }
            finally
            {
                service.Stop();
            }
        }

        private static Form OpenWizard(out Form host)
        {
            // As the configuration menu opens it: the panel in a window of its own.
            DBCfgPanel panel = new DBCfgPanel();
            host = new Form();
            host.Controls.Add(panel);
            host.Show();
            return (Form)panel.Controls[0];
        }

        private static object Field(Form form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(Form form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        [Fact]
        public void WizardWalksThePagesSavesAndAsksOnUnsavedExit()
        {
            Form host;
            Form form = OpenWizard(out host);
            try
            {
                dynamic combo = Field(form, "uiComboBoxDBType");
                dynamic pages = Field(form, "uiPagePanel");
                combo.SelectedIndex = 2;
                Assert.Equal(2, DBCfgDbMgr.Configuration.param_Remote);
                Assert.Equal(2, (int)pages.SelectedPageIndex);
                combo.SelectedIndex = 1;
                Assert.Equal(3, (int)pages.SelectedPageIndex);

                string question = Dialogs.Answer("Cancel", () => Call(form, "uiButtonExit_Click", null, null));
                Assert.Contains("Parameters changed", question);
                Assert.True(form.Visible);

                Call(form, "uiButtonSave_Click", null, null);
                Assert.False(DBCfgDbMgr.Configuration.IsChanged);
                Assert.True(host.IsDisposed);
                string saved = File.ReadAllText("/NAND_Flash/Public/ManagedFramework/Config/DBCfg.xml");
                Assert.Contains("<param_Remote>1</param_Remote>", saved);
            }
            finally
            {
                File.Delete("/NAND_Flash/Public/ManagedFramework/Config/DBCfg.xml");
                host.Dispose();
            }
        }

        [Fact]
        public void LoginTestShowsTheConnectionError()
        {
            Form host;
            Form form = OpenWizard(out host);
            try
            {
                ((dynamic)Field(form, "uiTextBoxDataSource")).Text = "127.0.0.1,1";
                string shown = Dialogs.Answer("OK", () => Call(form, "btnTest_Click", null, null));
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
