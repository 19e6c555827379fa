using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

namespace DalviVik
{
    /// <summary>
    /// Extension methods on Database; each call opens and commits its own transaction, so callers
    /// must not need the result inside an outer transaction.
    /// </summary>
    public static class AutoCadMethod
    {
        /// <summary>
        /// Inserts a reference to the named block definition at position into the current space
        /// (model or paper), without attributes, and returns it.
        /// </summary>
        public static Entity AddBlock(this Database db, string BlockName, Point3d position)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // The block table is opened for write, as a missing block's definition is added to
                // it.
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite, false);
                BlockReference br;
                if (!bt.Has(BlockName))
                {
                    // A block that is not defined yet gets an empty definition of that name first.
                    BlockTableRecord btrNew = new BlockTableRecord { Name = BlockName };
                    ObjectId idBlk = bt.Add(btrNew);
                    tr.AddNewlyCreatedDBObject(btrNew, true);
                    br = new BlockReference(position, idBlk);
                    br.ScaleFactors = new Scale3d(1, 1, 1);
                    // Opened for write because AppendEntity changes the current space record.
                    BlockTableRecord CurrentSpaceBlockRecord = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                    CurrentSpaceBlockRecord.AppendEntity(br);
                    // Registers the new reference with the transaction so it is written on commit
                    // and disposed with the transaction otherwise.
                    tr.AddNewlyCreatedDBObject(br, true);
                    br.ScaleFactors = new Scale3d(1, 1, 1);
                    tr.Commit();
                }
                else
                {
                    br = new BlockReference(position, bt[BlockName]);
                    BlockTableRecord CurrentSpaceBlockRecord = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                    CurrentSpaceBlockRecord.AppendEntity(br);
                    tr.AddNewlyCreatedDBObject(br, true);
                    // Without this commit, the using block disposes the transaction, which aborts
                    // it and drops the inserted reference.
                    tr.Commit();
                }
                return br;
            }
        }

        /// <summary>
        /// Appends the entity to the current space (model or paper).
        /// </summary>
        public static void AddEntity(this Database db, Entity entity)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTableRecord CurrentSpaceBlockRecord = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                CurrentSpaceBlockRecord.AppendEntity(entity);
                tr.AddNewlyCreatedDBObject(entity, true);
                tr.Commit();
            }
        }
    }
}
