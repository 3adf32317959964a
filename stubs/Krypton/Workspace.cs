// Stands in for the Krypton suite (Krypton.Workspace and Krypton.Docking): a workspace lays its cells
// (navigators of pages) side by side as its root sequence orders them; the docking manager keeps its texts.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Krypton.Navigator;
using Krypton.Toolkit;

namespace Krypton.Workspace
{
    [Flags]
    public enum CompactFlags { RemoveEmptyCells = 1, RemoveEmptySequences = 2, PromoteLeafs = 4, AtLeastOneVisibleCell = 8 }

    public class WorkspaceCellEventArgs : EventArgs
    {
        public WorkspaceCellEventArgs(KryptonWorkspaceCell cell) { Cell = cell; }

        public KryptonWorkspaceCell Cell { get; }
    }

    /// <summary>Texts and shortcuts of the workspace's context menu.</summary>
    public class WorkspaceContextMenus
    {
        public bool ShowContextMenu { get; set; }
        public string TextClose { get; set; }
        public string TextCloseAllButThis { get; set; }
        public string TextMaximize { get; set; }
        public string TextRestore { get; set; }
        public string TextMoveNext { get; set; }
        public string TextMovePrevious { get; set; }
        public string TextRebalance { get; set; }
        public string TextSplitHorizontal { get; set; }
        public string TextSplitVertical { get; set; }
        public Keys ShortcutClose { get; set; }
        public Keys ShortcutCloseAllButThis { get; set; }
        public Keys ShortcutMaximizeRestore { get; set; }
        public Keys ShortcutMoveNext { get; set; }
        public Keys ShortcutMovePrevious { get; set; }
        public Keys ShortcutRebalance { get; set; }
        public Keys ShortcutSplitHorizontal { get; set; }
        public Keys ShortcutSplitVertical { get; set; }
    }

    /// <summary>A navigator that sits in a workspace.</summary>
    public class KryptonWorkspaceCell : KryptonNavigator
    {
        public KryptonWorkspaceCell()
        {
            NavigatorMode = NavigatorMode.BarTabGroup;
            // The cell's own maximize/restore button comes first among the navigator's button specs.
            Button.ButtonSpecs.Add(MaximizeRestoreButton);
        }

        public ButtonSpecNavigator MaximizeRestoreButton { get; } = new ButtonSpecNavigator { Visible = false };

        public string UniqueName { get; set; } = Guid.NewGuid().ToString("N");
        public bool AllowDroppingPages { get; set; }
        public bool AllowPageDrag { get; set; }
        public bool AllowResizing { get; set; }
        public bool AllowTabFocus { get; set; }
        public bool DisposeOnRemove { get; set; }

        /// <summary>Whether the cell was shown or hidden by its owner, whatever its parents are.</summary>
        internal bool CellVisible { get; private set; } = true;

        internal KryptonWorkspace Workspace { get; set; }

        protected override void SetVisibleCore(bool value)
        {
            CellVisible = value;
            base.SetVisibleCore(value);
            Workspace?.PerformLayout();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (Workspace != null)
                Workspace.ActiveCell = this;
        }
    }

    /// <summary>The cells of a workspace, side by side.</summary>
    public class KryptonWorkspaceSequence : Component
    {
        internal KryptonWorkspaceSequence(KryptonWorkspace workspace)
        {
            WorkspaceControl = workspace;
            Children = new WorkspaceChildren(this);
        }

        public WorkspaceChildren Children { get; }
        public string UniqueName { get; set; }
        public KryptonWorkspace WorkspaceControl { get; set; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        internal IEnumerable<KryptonWorkspaceCell> Cells() => Children.Cast<KryptonWorkspaceCell>();
    }

    public class WorkspaceChildren : Collection<Component>
    {
        private readonly KryptonWorkspaceSequence owner;

        internal WorkspaceChildren(KryptonWorkspaceSequence owner) { this.owner = owner; }

        public void AddRange(Component[] children)
        {
            foreach (var c in children)
                Add(c);
        }

        protected override void InsertItem(int index, Component item)
        {
            base.InsertItem(index, item);
            owner.WorkspaceControl?.CellAdded((KryptonWorkspaceCell)item);
        }

        protected override void RemoveItem(int index)
        {
            var cell = (KryptonWorkspaceCell)this[index];
            base.RemoveItem(index);
            owner.WorkspaceControl?.CellRemoved(cell);
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }
    }

    /// <summary>Cells of pages laid out by the root sequence; one cell is the active one.</summary>
    public class KryptonWorkspace : Control, ISupportInitialize
    {
        private readonly List<KryptonWorkspaceCell> pendingCells = new List<KryptonWorkspaceCell>();
        private KryptonWorkspaceCell activeCell;
        private bool initializing;

        public KryptonWorkspace()
        {
            Root = new KryptonWorkspaceSequence(this);
        }

        public KryptonWorkspaceSequence Root { get; }
        public CompactFlags CompactFlags { get; set; }
        public PaletteBackStyle ContainerBackStyle { get; set; }
        public WorkspaceContextMenus ContextMenus { get; } = new WorkspaceContextMenus();
        public SeparatorStyle SeparatorStyle { get; set; }
        public bool ShowMaximizeButton { get; set; }
        public int SplitterWidth { get; set; } = 5;
        public PaletteMode PaletteMode { get; set; }

        public event EventHandler<WorkspaceCellEventArgs> WorkspaceCellAdding;
        public event EventHandler<WorkspaceCellEventArgs> WorkspaceCellRemoved;

        public KryptonWorkspaceCell ActiveCell
        {
            get
            {
                if (activeCell == null || activeCell.Workspace != this)
                    activeCell = Root.Cells().FirstOrDefault(c => c.CellVisible) ?? Root.Cells().FirstOrDefault();
                return activeCell;
            }
            set => activeCell = value;
        }

        public KryptonPage ActivePage
        {
            get => ActiveCell?.SelectedPage;
            set
            {
                var cell = CellForPage(value);
                if (cell == null)
                    return;
                ActiveCell = cell;
                cell.SelectedPage = value;
            }
        }

        public int PageCount => Root.Cells().Sum(c => c.Pages.Count);

        public KryptonWorkspaceCell CellForPage(KryptonPage page) => Root.Cells().FirstOrDefault(c => c.Pages.Contains(page));

        public void BeginInit() => initializing = true;

        public void EndInit()
        {
            initializing = false;
            AnnouncePendingCells();
        }

        /// <summary>Takes the cell in. Cells added while the form is being set up are announced through
        /// WorkspaceCellAdding once it is set up, when its handlers are attached.</summary>
        internal void CellAdded(KryptonWorkspaceCell cell)
        {
            cell.Workspace = this;
            if (cell.Parent != this)
                Controls.Add(cell);
            if (initializing || !IsHandleCreated)
                pendingCells.Add(cell);
            else
                WorkspaceCellAdding?.Invoke(this, new WorkspaceCellEventArgs(cell));
            PerformLayout();
        }

        private void AnnouncePendingCells()
        {
            var cells = pendingCells.Where(c => c.Workspace == this).ToList();
            pendingCells.Clear();
            foreach (var cell in cells)
                WorkspaceCellAdding?.Invoke(this, new WorkspaceCellEventArgs(cell));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!initializing)
                AnnouncePendingCells();
        }

        internal void CellRemoved(KryptonWorkspaceCell cell)
        {
            cell.Workspace = null;
            Controls.Remove(cell);
            WorkspaceCellRemoved?.Invoke(this, new WorkspaceCellEventArgs(cell));
            if (cell.DisposeOnRemove)
                cell.Dispose();
            PerformLayout();
        }

        /// <summary>Shares the width (or, for a vertical root, the height) evenly among the shown cells.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var shown = Root.Cells().Where(c => c.CellVisible).ToList();
            var rect = ClientRectangle;
            bool across = Root.Orientation == Orientation.Horizontal;
            int length = across ? rect.Width : rect.Height;
            int part = shown.Count == 0 ? 0 : (length - SplitterWidth * (shown.Count - 1)) / shown.Count;
            int pos = 0;
            for (int i = 0; i < shown.Count; i++)
            {
                int size = i == shown.Count - 1 ? length - pos : part;
                shown[i].Bounds = across ? new Rectangle(rect.Left + pos, rect.Top, size, rect.Height) : new Rectangle(rect.Left, rect.Top + pos, rect.Width, size);
                pos += part + SplitterWidth;
            }
        }
    }
}

namespace Krypton.Docking
{
    public class DockingManagerStrings
    {
        public string TextAutoHide { get; set; }
        public string TextClose { get; set; }
        public string TextCloseAllButThis { get; set; }
        public string TextHide { get; set; }
    }

    /// <summary>Keeps the texts of the docking menus; the project docks nothing through it.</summary>
    public class KryptonDockingManager : Component
    {
        public DockingManagerStrings Strings { get; } = new DockingManagerStrings();
    }
}
