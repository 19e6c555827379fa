// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices: an in-memory drawing database.
// Nothing is saved or rendered; the database keeps the objects added to it, so a caller can list them.
// A transaction only hands the objects out: what is added stays, committed or not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite }

    public struct ObjectId
    {
        internal ObjectId(DBObject obj) { Object = obj; }
        internal DBObject Object { get; }
        public static ObjectId Null => new ObjectId();
        public bool IsNull => Object == null;
    }

    public class DBObject
    {
        internal Database Database { get; private set; }
        public ObjectId Id { get; private set; }

        internal ObjectId AddTo(Database db)
        {
            Database = db;
            Id = new ObjectId(this);
            return Id;
        }
    }

    public class Entity : DBObject
    {
        public ObjectId LayerId { get; set; }
    }

    public class Database
    {
        public Database()
        {
            BlockTable bt = new BlockTable();
            BlockTableId = bt.AddTo(this);
            CurrentSpaceId = bt.Add(new BlockTableRecord { Name = "*Model_Space" });
            LayerTable lt = new LayerTable();
            LayerTableId = lt.AddTo(this);
            Clayer = lt.Add(new LayerTableRecord { Name = "0" });
            NamedObjectsDictionaryId = new DBDictionary().AddTo(this);
        }

        public TransactionManager TransactionManager { get; } = new TransactionManager();
        public ObjectId BlockTableId { get; }
        public ObjectId CurrentSpaceId { get; }
        public ObjectId LayerTableId { get; }
        public ObjectId NamedObjectsDictionaryId { get; }
        public ObjectId Clayer { get; set; }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction() => new Transaction();
    }

    public sealed class Transaction : IDisposable
    {
        /// <summary>
        /// The mode is ignored here, so an object opened ForRead can still be changed, where
        /// AutoCAD throws. A null id throws InvalidOperationException rather than AutoCAD's runtime
        /// exception.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.Object ?? throw new InvalidOperationException("eNullObjectId");
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => GetObject(id, mode);
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }
        public void Commit() { }
        /// <summary>
        /// Disposing an uncommitted transaction does nothing here, while AutoCAD aborts its
        /// changes.
        /// </summary>
        public void Dispose() { }
    }

    public class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    /// <summary>Names are compared without case, as in AutoCAD.</summary>
    public class SymbolTable : DBObject, IEnumerable
    {
        readonly List<SymbolTableRecord> m_records = new List<SymbolTableRecord>();

        public bool Has(string name) => m_records.Any(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// A missing name throws InvalidOperationException here, where AutoCAD throws its own
        /// runtime exception.
        /// </summary>
        public ObjectId this[string name] => m_records.First(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)).Id;

        /// <summary>
        /// A name already in the table is added again here; AutoCAD rejects a duplicate record
        /// name.
        /// </summary>
        public ObjectId Add(SymbolTableRecord record)
        {
            m_records.Add(record);
            return record.AddTo(Database);
        }

        public IEnumerator GetEnumerator() => m_records.Select(r => r.Id).GetEnumerator();
    }

    public class BlockTable : SymbolTable { }

    public class LayerTable : SymbolTable { }

    public class LayerTableRecord : SymbolTableRecord { }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        readonly List<Entity> m_entities = new List<Entity>();

        /// <summary>An entity appended without a layer gets the database's current layer.</summary>
        public ObjectId AppendEntity(Entity entity)
        {
            if (entity.LayerId.IsNull)
                entity.LayerId = Database.Clayer;
            m_entities.Add(entity);
            return entity.AddTo(Database);
        }

        public IEnumerator GetEnumerator() => m_entities.Select(e => e.Id).GetEnumerator();
    }

    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
        }

        public Point3d Position { get; set; }
        public ObjectId BlockTableRecord { get; }
        public Scale3d ScaleFactors { get; set; } = new Scale3d(1, 1, 1);
    }

    public class Polyline : Entity
    {
        readonly List<Point2d> m_vertices = new List<Point2d>();

        /// <summary>
        /// The bulge and widths are dropped here, unlike AutoCAD, which keeps them on the vertex.
        /// </summary>
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) => m_vertices.Insert(index, pt);
        public bool Closed { get; set; }
        public int NumberOfVertices => m_vertices.Count;
        public Point2d GetPoint2dAt(int index) => m_vertices[index];
    }

    public class DBText : Entity
    {
        public Point3d Position { get; set; }
        public double Height { get; set; }
        public string TextString { get; set; }
    }

    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
        public string Key { get; }
        public ObjectId Value { get; }
    }

    public class DBDictionary : DBObject, IEnumerable
    {
        readonly Dictionary<string, DBObject> m_entries = new Dictionary<string, DBObject>(StringComparer.OrdinalIgnoreCase);

        public bool Contains(string key) => m_entries.ContainsKey(key);
        public ObjectId GetAt(string key) => m_entries[key].Id;

        public ObjectId SetAt(string key, DBObject value)
        {
            m_entries[key] = value;
            return value.AddTo(Database);
        }

        public IEnumerator GetEnumerator() => m_entries.Select(e => new DBDictionaryEntry(e.Key, e.Value.Id)).GetEnumerator();
    }

    public class Xrecord : DBObject
    {
        public ResultBuffer Data { get; set; }
    }

    public class ResultBuffer
    {
        readonly TypedValue[] m_values;

        public ResultBuffer(params TypedValue[] values) { m_values = values; }
        public TypedValue[] AsArray() => m_values.ToArray();
    }

    public struct TypedValue
    {
        /// <summary>
        /// The type code is dropped here, unlike AutoCAD's TypedValue, which keeps it as TypeCode.
        /// </summary>
        public TypedValue(int typeCode, object value) { Value = value; }
        public object Value { get; }
    }
}
