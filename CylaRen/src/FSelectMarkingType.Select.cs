using System;
using System.Drawing;
using System.Windows.Forms;

namespace CylaRen
{
    public partial class FSelectMarkingType
    {
        /// <summary>Выбор строки: кнопка вида маркировки передаёт нажатие обработчику окна.</summary>
        internal void OnMarkingClick(object sender, EventArgs e) => btn_Click(sender, e);
    }

    /// <summary>
    /// Кнопка одного вида маркировки в окне выбора (FSelectMarkingType): вид и группы товаров; Tag - номер вида.
    /// </summary>
    public class selectMarkingType : Button
    {
        public selectMarkingType(EdoSetings edosetting)
        {
            Tag = edosetting.TypeMark;
            Text = edosetting.TypeMark_S + Environment.NewLine +
                "Маркированный товар: " + edosetting.Group_S + ";  немаркированный: " + edosetting.GroupNoMark_S;
            Height = 56;
            TextAlign = ContentAlignment.MiddleLeft;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            (FindForm() as FSelectMarkingType)?.OnMarkingClick(this, e);
        }
    }
}
