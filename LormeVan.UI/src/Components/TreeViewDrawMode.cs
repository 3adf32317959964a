/*
 * A tree view that paints each node's text itself. The selected node gets a BurlyWood background
 * with a focus rectangle; other nodes are drawn on the window colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI.Components
{
    public class TreeViewDrawMode : TreeView
    {
        /// <summary>
        /// OwnerDrawText makes the tree view call OnDrawNode for each node's text while it still
        /// draws lines and expand glyphs itself.
        /// </summary>
        public TreeViewDrawMode() => this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeNodeStates state = e.State;
            // Falls back to the tree's font and fore colour when the node sets none, because an
            // unset node colour is Color.Empty.
            Font font = e.Node.NodeFont ?? e.Node.TreeView.Font;
            Color color = e.Node.ForeColor;
            if (color == Color.Empty)
                color = e.Node.TreeView.ForeColor;
            if (e.Node == e.Node.TreeView.SelectedNode)
            {
                color = SystemColors.HighlightText;
                // Fills the whole bounds first, so the text and focus rectangle are drawn over a
                // solid highlight.
                e.Graphics.FillRectangle((Brush)new SolidBrush(Color.BurlyWood), e.Bounds);
                ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds, color, Color.BurlyWood);
                TextRenderer.DrawText((IDeviceContext)e.Graphics, e.Node.Text, font, e.Bounds, color, Color.BurlyWood, TextFormatFlags.Default);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                TextRenderer.DrawText((IDeviceContext)e.Graphics, e.Node.Text, font, e.Bounds, color, TextFormatFlags.Default);
            }
        }
    }
}
