// Stand-in for System.Data.SqlServerCe.SqlCeParameter / SqlCeParameterCollection.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        public SqlCeParameter() { }

        public SqlCeParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public SqlCeParameter(string name, SqlDbType type)
        {
            ParameterName = name;
            SqlDbType = type;
        }

        public SqlDbType SqlDbType { get; set; }
        /// <summary>
        /// DbType and SqlDbType are separate auto-properties in this stub, so setting one leaves
        /// the other unchanged; in SqlCeParameter the two are kept in step.
        /// </summary>
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }

        /// <summary>
        /// ResetDbType has an empty body here, so DbType keeps whatever was last set;
        /// DbParameter.ResetDbType is meant to return it to its original setting.
        /// </summary>
        public override void ResetDbType() { }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private List<SqlCeParameter> pList = new List<SqlCeParameter>();

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            SqlCeParameter parameter = new SqlCeParameter(parameterName, type);
            pList.Add(parameter);
            return parameter;
        }

        public new SqlCeParameter this[string parameterName]
        {
            get { return pList[IndexOf(parameterName)]; }
        }

        public new SqlCeParameter this[int index]
        {
            get { return pList[index]; }
        }

        public override int Count { get { return pList.Count; } }
        public override object SyncRoot { get { return pList; } }

        public override int Add(object value)
        {
            pList.Add((SqlCeParameter)value);
            return pList.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear() { pList.Clear(); }
        public override bool Contains(object value) { return pList.Contains((SqlCeParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) != -1; }
        public override void CopyTo(Array array, int index) { ((ICollection)pList).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return pList.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return pList[index]; }
        protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
        public override int IndexOf(object value) { return pList.IndexOf((SqlCeParameter)value); }

        public override int IndexOf(string parameterName)
        {
            return pList.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) { pList.Insert(index, (SqlCeParameter)value); }
        public override void Remove(object value) { pList.Remove((SqlCeParameter)value); }
        public override void RemoveAt(int index) { pList.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { pList.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { pList[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { pList[IndexOf(parameterName)] = (SqlCeParameter)value; }
    }
}
