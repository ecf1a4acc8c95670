// Stand-in for DAO as Microsoft.Office.Interop.Access.Dao (the database engine objects behind
// Application.CurrentDb): plain classes with settable state and collections, only the members the
// Access grader calls, no database engine. Collections count from 0 as in DAO.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Access.Dao
{
    /// <summary>A DAO object found in its collection by name.</summary>
    public abstract class DaoObject
    {
        public string Name { get; set; }
    }

    /// <summary>A DAO collection: the items held, indexed by position (from 0) or by name.</summary>
    public class DaoCollection<T> : IEnumerable where T : DaoObject
    {
        private readonly List<T> items = new List<T>();

        public short Count { get { return (short)items.Count; } }

        public T this[object Item]
        {
            get
            {
                string name = Item as string;
                if (name == null)
                {
                    int index = Convert.ToInt32(Item);
                    if (index < 0 || index >= items.Count)
                        throw new ArgumentOutOfRangeException("Item", "Item not found in this collection.");
                    return items[index];
                }
                T found = items.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (found == null)
                    throw new KeyNotFoundException("Item '" + name + "' not found in this collection.");
                return found;
            }
        }

        /// <summary>Stand-in state: fills the collection.</summary>
        public void Add(T item) { items.Add(item); }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Property : DaoObject
    {
        public object Value { get; set; }
    }

    public class Properties : DaoCollection<Property> { }

    public class Field : DaoObject
    {
        public int Attributes { get; set; }
        public string SourceField { get; set; }
        public string SourceTable { get; set; }
        public string ValidationRule { get; set; }
        public string ValidationText { get; set; }
        /// <summary>The value in the current record, when the field belongs to a record.</summary>
        public object Value { get; set; }
        public Properties Properties { get; } = new Properties();
    }

    public class Fields : DaoCollection<Field> { }

    public class Index : DaoObject
    {
        public bool Unique { get; set; }
    }

    public class Indexes : DaoCollection<Index> { }

    public class TableDef : DaoObject
    {
        public Fields Fields { get; } = new Fields();
        public Properties Properties { get; } = new Properties();
        public Indexes Indexes { get; } = new Indexes();
    }

    public class TableDefs : DaoCollection<TableDef> { }

    public class QueryDef : DaoObject
    {
        public string SQL { get; set; }
        /// <summary>The query's output fields.</summary>
        public Fields Fields { get; } = new Fields();
        /// <summary>Stand-in state: the records the query yields when run, there being no engine to run it.</summary>
        public List<Fields> Records { get; } = new List<Fields>();

        public Recordset OpenRecordset(object Type = null, object Options = null, object LockEdit = null)
        {
            return new Recordset(Records);
        }

        /// <summary>Runs an action query; without an engine the model's data stays as it is.</summary>
        public void Execute(object Options = null) { }
    }

    public class QueryDefs : DaoCollection<QueryDef> { }

    public class Relation : DaoObject
    {
        public string Table { get; set; }
        public string ForeignTable { get; set; }
        public int Attributes { get; set; }
    }

    public class Relations : DaoCollection<Relation> { }

    /// <summary>Records read one at a time from the first; Fields holds the current record.</summary>
    public class Recordset
    {
        private readonly List<Fields> records;
        private int position;

        public Recordset(List<Fields> records) { this.records = records; }

        public bool EOF { get { return position >= records.Count; } }

        public Fields Fields
        {
            get
            {
                if (EOF) throw new InvalidOperationException("No current record.");
                return records[position];
            }
        }

        public void MoveNext()
        {
            if (EOF) throw new InvalidOperationException("No current record.");
            position++;
        }

        public void Close() { }
    }

    public class Database
    {
        public TableDefs TableDefs { get; } = new TableDefs();
        public QueryDefs QueryDefs { get; } = new QueryDefs();
        public Relations Relations { get; } = new Relations();
        public Properties Properties { get; } = new Properties();

        /// <summary>
        /// Opens the records of a saved query named Name, or of the query whose SQL is Name (DAO runs
        /// an SQL statement given here; the stand-in takes the records held for that statement).
        /// </summary>
        public Recordset OpenRecordset(string Name, object Type = null, object Options = null, object LockEdit = null)
        {
            foreach (QueryDef queryDef in QueryDefs)
            {
                if (string.Equals(queryDef.Name, Name, StringComparison.OrdinalIgnoreCase) || queryDef.SQL == Name)
                    return queryDef.OpenRecordset();
            }
            throw new InvalidOperationException("The Microsoft Access database engine cannot find the input table or query '" + Name + "'.");
        }

        public void Close() { }
    }
}
