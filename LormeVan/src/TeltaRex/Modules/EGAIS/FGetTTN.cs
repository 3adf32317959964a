using System;
using System.Windows.Forms;

using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
	public partial class FGetTTN : ThemeForm
	{
		/// <summary>
		/// Stays empty unless the user confirms.
		/// </summary>
		public string ttnNumberRequest = string.Empty;

		public FGetTTN()
		{
			//Инициализация компонентов на форме
			InitializeComponent();
			ktbTTN.MaxLength = 10;
		}

		#region Перезапрос ТТН
		/// <summary>
		/// Сохранение введённого номера ТТН и закрытие формы
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnSaveDoc_Click(object sender, EventArgs e)
		{
			// Text is copied as typed, so an empty entry is accepted.
			ttnNumberRequest = ktbTTN.Text;
			// Setting DialogResult closes the modal dialog; callers should read ttnNumberRequest
			// only after an OK result.
			DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
