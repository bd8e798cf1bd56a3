// A small stand-in for the ObjectListView library (namespace BrightIdeasSoftware), which no package
// registry here serves. It holds only the members that CYNOLOR's forms use, written from those
// callers: a virtual ListView whose rows are model objects, shown as a tree of roots and children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public string ImageAspectName { get; set; }
        public bool Groupable { get; set; }
        public bool Hideable { get; set; }
        public bool IsEditable { get; set; }
        public bool IsVisible { get; set; }
    }

    public class OLVListItem : ListViewItem
    {
        public object RowObject { get; set; }
    }

    public class BeforeSortingEventArgs : EventArgs
    {
        public OLVColumn ColumnToSort { get; set; }
        public bool Handled { get; set; }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour { None }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public bool CellEditUseWholeCell { get; set; }
        public int RowHeight { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowFilterMenuOnRightClick { get; set; }
        public event EventHandler<BeforeSortingEventArgs> BeforeSorting;
        public int SelectedIndex => SelectedIndices.Count > 0 ? SelectedIndices[0] : -1;

        // The objects added as rows, and the rows shown: each root followed by its children.
        protected List<object> objects = new List<object>();
        List<object> rows = new List<object>();
        OLVColumn sortColumn;
        readonly Bitmap blank = new Bitmap(1, 1);

        public ObjectListView()
        {
            SmallImageList = new ImageList();
            RetrieveVirtualItem += (sender, e) => e.Item = GetItem(e.ItemIndex);
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void AddObject(object modelObject)
        {
            if (!objects.Contains(modelObject))
                objects.Add(modelObject);
            BuildList();
        }

        public void RemoveObject(object modelObject)
        {
            objects.Remove(modelObject);
            BuildList();
        }

        /// <summary>
        /// The argument is ignored and the whole list is rebuilt, where the library refreshes just
        /// that object's row.
        /// </summary>
        public void UpdateObject(object modelObject) => BuildList();
        public void RefreshObject(object modelObject) => BuildList();

        /// <summary>
        /// Rows are always sorted ascending; clicking the same column again does not reverse the
        /// order as it does in the library.
        /// </summary>
        public void Sort(OLVColumn column)
        {
            sortColumn = column;
            BuildList();
        }

        public OLVListItem GetItem(int index)
        {
            object row = rows[index];
            OLVListItem item = new OLVListItem { RowObject = row, IndentCount = IsRoot(row) ? 0 : 1, ImageIndex = ImageOf(row) == null ? -1 : index };
            item.Text = CellText(row, 0);
            for (int i = 1; i < Columns.Count; ++i)
                item.SubItems.Add(CellText(row, i));
            return item;
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            BeforeSortingEventArgs args = new BeforeSortingEventArgs { ColumnToSort = (OLVColumn)Columns[e.Column] };
            BeforeSorting?.Invoke(this, args);
            if (!args.Handled)
                Sort(args.ColumnToSort);
        }

        protected virtual bool IsRoot(object modelObject) => true;
        protected virtual IEnumerable<object> Children(object modelObject) => new object[0];

        /// <summary>
        /// Only one level of children is built and every child is always shown, whereas the
        /// library's tree views nest to any depth and expand or collapse.
        /// </summary>
        protected void BuildList()
        {
            rows = new List<object>();
            foreach (object root in Sorted(objects.Where(IsRoot)))
            {
                rows.Add(root);
                rows.AddRange(Sorted(Children(root)));
            }
            // One image a row, so that a row's image has the row's index.
            SmallImageList.Images.Clear();
            foreach (object row in rows)
                SmallImageList.Images.Add(ImageOf(row) ?? blank);
            VirtualListSize = rows.Count;
            Invalidate();
        }

        IEnumerable<object> Sorted(IEnumerable<object> list) =>
            sortColumn == null ? list : list.OrderBy(o => Aspect(o, sortColumn.AspectName), Comparer<object>.Default);

        Image ImageOf(object row) => Aspect(row, ((OLVColumn)Columns[0]).ImageAspectName) as Image;

        string CellText(object row, int column) => Convert.ToString(Aspect(row, ((OLVColumn)Columns[column]).AspectName));

        /// <summary>
        /// Only a direct property is read, so a dotted aspect path, a field or a method, which the
        /// library accepts, throws here.
        /// </summary>
        protected static object Aspect(object modelObject, string aspectName) =>
            aspectName == null ? null : modelObject.GetType().GetProperty(aspectName).GetValue(modelObject);
    }

    public class DataTreeListView : ObjectListView
    {
        IList dataSource;

        public bool AutoGenerateColumns { get; set; }
        public string KeyAspectName { get; set; }
        public string ParentKeyAspectName { get; set; }
        public string RootKeyValueString { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = (IList)value;
                objects = dataSource == null ? new List<object>() : dataSource.Cast<object>().ToList();
                BuildList();
            }
        }

        protected override bool IsRoot(object modelObject) => Equals(Aspect(modelObject, ParentKeyAspectName), RootKeyValueString);

        // A root's children are read from the data source: the objects whose parent key is its key.
        protected override IEnumerable<object> Children(object modelObject) =>
            (dataSource ?? new object[0]).Cast<object>().Where(o => Equals(Aspect(o, ParentKeyAspectName), Aspect(modelObject, KeyAspectName)));
    }
}
