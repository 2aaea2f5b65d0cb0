using System;
using System.Data;
using PluginCbMpp.MetroLog;

namespace ManagedFramework.ConfigurationSystem
{
    public class ConfigComponentAlias : ConfigComponentMultiInstance
    {
        public ConfigComponentAlias()
        {
        }

        public ConfigComponentAlias(string subsystem, string name)
            : base(subsystem, name)
        {
        }

        protected override string ComposeCommand()
        {
            string frame = null;
            bool hasDeletedRows = false;

            foreach (DataRow row in Rows)
            {
                switch (row.RowState)
                {
                    case DataRowState.Unchanged:
                        if (row[1].ToString().Contains("UMF.Bilancia.BilanciaService"))
                        {
                            break;
                        }
                        frame += ConfigurationManager.Instance.WriteInstanceComponent(this, row);
                        break;
                    case DataRowState.Deleted:
                        ConfigurationLogger.WriteLog(row);
                        hasDeletedRows = true;
                        break;
                    default:
                        if (!row[1].ToString().Contains("UMF.Bilancia.BilanciaService"))
                        {
                            frame += ConfigurationManager.Instance.WriteInstanceComponent(this, row);
                            ConfigurationLogger.WriteLog(row);
                        }
                        break;
                    case DataRowState.Detached:
                        continue;
                }
            }

            AcceptChanges();

            if (string.IsNullOrEmpty(frame))
            {
                if (hasDeletedRows)
                {
                    frame += "<Instance Component=\"" + Name + "\"></Instance>";
                }
            }
            return frame;
        }
    }
}
