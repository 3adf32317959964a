/*
 * A modal editor for one price rule. Conditions and actions come from small in-memory tables bound
 * to a checked list and a list. Choosing an entry opens a picker dialog, whose result is stored in
 * a shared Variable and also appended as a readable line to a description builder shown in the
 * read-only text box. Entering the script tab regenerates C# text from that Variable through
 * MethodsRules. Save writes the name and script to the database and mirrors them into the caller's
 * binding source. In Change mode only the script tab stays, loaded with the stored script.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
	public partial class FPriceRulesEditor : Form
	{
        /// <summary>
        /// Shared data set handed to every dictionary picker this form opens.
        /// </summary>
        DataSet dsGlobalData;
		/// <summary>
		/// The caller's list of rules. In Change mode its current row is the rule being edited, and
		/// Save updates that row or appends a new one.
		/// </summary>
		BindingSource bsDSpecial;
		BindingSource bsConditions;
		BindingSource bsActions;

		/// <summary>
		/// Append-only description of the choices made. Unchecking a condition clears its stored
		/// value, but lines already written stay in this text.
		/// </summary>
		StringBuilder sbRuleText;
		/// <summary>
		/// Collects every condition and action choice. BuildScript turns it into the rule's script
		/// when the script tab is entered, on save and on Ctrl+B.
		/// </summary>
		Variable variableRule;
		/// <summary>
		/// Mode chosen by the caller. Change edits the current row of bsDSpecial; any other value
		/// inserts a new rule on save.
		/// </summary>
		TypesChanges typesChanges;
		MethodsRules methodsRules;

		public FPriceRulesEditor(DataSet dsGlobalData, BindingSource bsDSpecial, TypesChanges typesChanges)
		{
            this.dsGlobalData = dsGlobalData;
			this.bsDSpecial = bsDSpecial;
            this.typesChanges = typesChanges;

            // Данные условий типов скидок
            bsConditions = new BindingSource();
			// The binding sources are filled before InitializeComponent but attached to the lists
			// only after it, once the controls exist.
			bsConditions.DataSource = GetConditionsTypes();

            // Данные действий типов скидок
            bsActions = new BindingSource();
			bsActions.DataSource = GetActionsTypes();
            
			methodsRules = new MethodsRules();

			InitializeComponent();

            // Lets the form's OnKeyDown see Ctrl+S, F9, Ctrl+B and Escape before the focused
            // control handles them.
            KeyPreview = true;

			clbConditions.DataSource = bsConditions;
			clbConditions.ValueMember = "Name";
			clbConditions.DisplayMember = "DisplayName";

			lbActions.DataSource = bsActions;
			lbActions.ValueMember = "ID";
			lbActions.DisplayMember = "DisplayName";

			sbRuleText = new StringBuilder();
			variableRule = new Variable();

            // Turns on C# syntax highlighting for the script editor.
            fctbScript.Language = FastColoredTextBoxNS.Language.CSharp;

            // Загрузим данные для редакции
            if (typesChanges == TypesChanges.Change)
			{
				// Precondition: the caller has moved bsDSpecial to the rule being edited, and that
				// row has Name and Script columns.
				DataRowView drv = (DataRowView)bsDSpecial.Current;
				this.Text = $"Редакция ценового правила";
				tbRuleName.Text = drv["Name"].ToString();
                fctbScript.Text = drv["Script"].ToString();

                // Detaching both tabs leaves only the script tab, so an existing rule is changed
                // only by editing its script text.
                tpAction.Parent = null;
                tpConditions.Parent = null;
            }
		}

		#region Работа с "условиями выполнения" ценового правила

		/// <summary>
		/// Получить список типов условий
		/// </summary>
		DataTable GetConditionsTypes()
		{
			// Name is the key that clbConditions_ItemCheck switches on, so each Name here must
			// match a case there. DisplayName is what the list shows.
			DataTable dt = new DataTable();
			dt.TableName = "ConditionsTypes";
			dt.Columns.Add("Name");
			dt.Columns.Add("DisplayName");

			dt.Rows.Add("GoodID", "Товар");
			dt.Rows.Add("GoodException", "Исключить товары");
			dt.Rows.Add("GoodsGroups", "Группы товара");
			dt.Rows.Add("GoodsGroupsException", "Исключить группы товара");
			dt.Rows.Add("PartnerID", "Партнёр");
			dt.Rows.Add("PartnersGroups", "Группы партнёров");
			dt.Rows.Add("PartnerTurnover", "Оборот партнёра");
			dt.Rows.Add("DateRange", "Дипазон дат");
			dt.Rows.Add("TimeRange", "Дипазон времени");
			dt.Rows.Add("OperType", "Тип операции");
			dt.Rows.Add("SelectedPayType", "Тип оплаты (для Магазина)");
			dt.Rows.Add("QuantityRow", "Кол-во товара в строке");
			dt.Rows.Add("QuantityFromGroup", "Кол-во товара из группы");
            dt.Rows.Add("TemplateDiscountGoodEvery", "[Скрипт] Скидка на каждый n проданный товар");

            return dt;
		}

		/// <summary>
		/// Выбрать тип операции
		/// </summary>
		bool SelectOperType()
		{
			// The picker is opened in emView mode here; SelectedPayType opens the same form in
			// emNew mode and stores the result in a different field.
			using (FSelectOperType frm = new FSelectOperType(EFormMethod.emView))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// Unchecking OperType later resets this to 0.
					variableRule.OperType = frm.OperType;
					sbRuleText.AppendLine("######### Для операции: #########");
					sbRuleText.AppendLine($"{ frm.OperTypeName}; ");
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Выбрать тип оплаты
		/// </summary>
		bool SelectedPayType()
		{
			using (FSelectOperType frm = new FSelectOperType(EFormMethod.emNew))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					variableRule.SelectedPayType = frm.OperType;
					sbRuleText.AppendLine("######### Для типа оплаты: #########");
					sbRuleText.AppendLine($"{ frm.OperTypeName}; ");
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Выбрать оборот
		/// </summary>
		bool SelectTurnover()
		{
			// Condition is stored as returned. For the description it is passed to String.Format
			// with the turnover word as argument {0}. If Condition were "{0} > 1000", the line
			// would show that word followed by "> 1000".
			using (FConditionOptions frm = new FConditionOptions(EPriceRule.Turnover))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					variableRule.PartnerTurnover = frm.Condition;
					sbRuleText.AppendLine($"######### Если оборот партнёра: #########");
					sbRuleText.AppendLine($"{String.Format(frm.Condition, "Оборот")}");
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Выбрать диапазон дат
		/// </summary>
		bool SelectDateRange()
		{
			using (FConditionOptions frm = new FConditionOptions(EPriceRule.DateRange))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// The date range is stored and shown exactly as the options dialog returns it.
					variableRule.DateRange = frm.Condition;
					sbRuleText.AppendLine($"######### Если текущая дата попадает в диапазон: #########");
					sbRuleText.AppendLine($"{frm.Condition}");
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Выбрать диапазон времени
		/// </summary>
		bool SelectTimeRange()
		{
			using (FConditionOptions frm = new FConditionOptions(EPriceRule.TimeRange))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					variableRule.TimeRange = frm.Condition;
					sbRuleText.AppendLine($"######### Если текущее время попадает в диапазон: #########");
					sbRuleText.AppendLine($"{frm.Condition}");
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Выбрать элемент из словаря
		/// </summary>
		bool SelectDictionaryElement(ECodeDataType codeDataType)
		{
            // ChooseRow mode makes the dictionary return the selected rows through DictRows. If
            // none are picked, the method returns false and the caller unchecks the box.
            FDictionary frm = new FDictionary(String.Empty, dsGlobalData, null, "");
            frm.TypeData = (int)codeDataType;
            frm.TypeChange = (int)TypesChanges.ChooseRow;

            if (frm.ShowDialog() == DialogResult.OK)
			{
                DataRow[] drs = frm.DictRows;
				if (drs == null || drs.Length == 0)
					return false;
				
                switch (codeDataType)
				{
					case ECodeDataType.Goods:
                        sbRuleText.AppendLine($"######### Если товар: #########");
                        // The array is rebuilt from the current selection, so checking again
                        // replaces the earlier IDs rather than adding to them. Each row's ID must
                        // hold a boxed int for the cast to succeed.
                        variableRule.GoodID = new int[drs.Length];
                        for (int i = 0; i < drs.Length; i++)
                        {
                            variableRule.GoodID[i] = (int)drs[i]["ID"];
                            sbRuleText.AppendLine($"{drs[i]["DisplayName"]}; ");
                        }

                        break;
					// Any data type other than Goods or Partners still returns true, with nothing
					// stored.
					case ECodeDataType.Partners:
						sbRuleText.AppendLine($"######### Если партнёр: #########");
                        variableRule.PartnerID = new int[drs.Length];
                        for (int i = 0; i < drs.Length; i++)
                        {
                            variableRule.PartnerID[i] = (int)drs[i]["ID"];
                            sbRuleText.AppendLine($"{drs[i]["DisplayName"]}; ");
                        }

                        break;
				}

                return true;
			}

			return false;
		}

        /// <summary>
		/// Выбрать исключение из словаря
		/// </summary>
        bool SelectDictionaryException(ECodeDataType codeDataType)
		{
			// Same flow as SelectDictionaryElement, but the IDs go to GoodException. Only Goods is
			// handled.
			FDictionary frm = new FDictionary(String.Empty, dsGlobalData, null, "");
			frm.TypeData = (int)codeDataType;
			frm.TypeChange = (int)TypesChanges.ChooseRow;

			if (frm.ShowDialog() == DialogResult.OK)
			{
				DataRow[] drs = frm.DictRows;
				if (drs == null || drs.Length == 0)
					return false;

				switch (codeDataType)
				{
					case ECodeDataType.Goods:
						sbRuleText.AppendLine($"######### Кроме товаров: #########");
						variableRule.GoodException = new int[drs.Length];
						for (int i = 0; i < drs.Length; i++)
						{
							variableRule.GoodException[i] = (int)drs[i]["ID"];
							sbRuleText.AppendLine($"{drs[i]["DisplayName"]}; ");
						}

						break;
				}

				return true;
			}

			return false;
		}

        /// <summary>
		/// Выбрать группу
		/// </summary>
		bool SelectGroup(ECodeDataType codeDataType, string variable = "")
		{
            // The groups already stored are joined into a comma list so the picker opens with them
            // preselected; for example, [3, 7] becomes "3,7".
            string groupsID = string.Empty;
            switch (codeDataType)
            {
                case ECodeDataType.Goods:
                    // An empty variable means the inclusion list GoodsGroupsID.
                    // "GoodsGroupsException" selects the exclusion list. For Partners this
                    // argument is ignored.
                    if (variable == string.Empty)
                    {
						if (variableRule.GoodsGroupsID != null)
							groupsID = string.Join(",", variableRule.GoodsGroupsID);
                    }
                    else if (variable == "GoodsGroupsException")
					{
						if (variableRule.GoodsGroupsException != null)
                            groupsID = string.Join(",", variableRule.GoodsGroupsException);
                    }
                    break;
                case ECodeDataType.Partners:
					if (variableRule.PartnersGroupsID != null)
                        groupsID = string.Join(",", variableRule.PartnersGroupsID);
                    break;
            }

            // The picker returns its choice as a comma list of IDs; for example, "3,7" is parsed
            // back into [3, 7].
            using (FDictionaryGroups frm = new FDictionaryGroups(codeDataType, groupsID))
			{
				if (frm.ShowDialog() != DialogResult.OK)
					return false;

				if (frm.GroupsID == null || frm.GroupsID.Split(',').Length == 0)
				{
					switch (codeDataType)
					{
						case ECodeDataType.Goods:
							if (variable == string.Empty)
								variableRule.GoodsGroupsID = null;
							else if (variable == "GoodsGroupsException")
								variableRule.GoodsGroupsException = null;
							break;
						case ECodeDataType.Partners:
							variableRule.PartnersGroupsID = null;
							break;
					}

					// Returning false makes the caller leave the box unchecked after the stored
					// groups were cleared.
					return false;
				}

				switch (codeDataType)
				{
					case ECodeDataType.Goods:
                        if (variable == string.Empty)
						{
							sbRuleText.AppendLine($"######### Если группы товаров: #########");
							variableRule.GoodsGroupsID = frm.GroupsID.Split(',').Select(int.Parse).ToArray();
                        }
                        else if (variable == "GoodsGroupsException")
						{
							sbRuleText.AppendLine($"######### Кроме групп товаров: #########");
							variableRule.GoodsGroupsException = frm.GroupsID.Split(',').Select(int.Parse).ToArray();
						}
						break;
					case ECodeDataType.Partners:
						sbRuleText.AppendLine($"######### Если группы партнёров: #########");
						variableRule.PartnersGroupsID = frm.GroupsID.Split(',').Select(int.Parse).ToArray();
						break;
				}

				// GroupsName from the picker is the readable form of the chosen groups for the
				// description.
				sbRuleText.AppendLine($"{frm.GroupsName}; ");
			}

			return true;
		}

        /// <summary>
		/// Указать кол-во товара в строке
		/// </summary>
		bool SelectQuantity()
		{
			// The same Quantity options dialog serves the QuantityFromGroup condition; only the
			// Variable field and heading differ. The Action string is stored as returned.
			using (FActionOptions frm = new FActionOptions(EPriceRule.Quantity))
			{
				if (frm.ShowDialog() != DialogResult.OK)
					return false;

				variableRule.QuantityRow = frm.Action;
				sbRuleText.AppendLine($"######### Если количество товара в строке: #########");
				sbRuleText.AppendLine($"{variableRule.QuantityRow}");
			}

			return true;
		}

        /// <summary>
		/// Указать кол-во товара из группы
		/// </summary>
		bool SelectQuantityFromGroup()
		{
			using (FActionOptions frm = new FActionOptions(EPriceRule.Quantity))
			{
				if (frm.ShowDialog() != DialogResult.OK)
					return false;

				variableRule.QuantityFromGroup = frm.Action;
				sbRuleText.AppendLine($"######### Если количество товара в группах: #########");
				sbRuleText.AppendLine($"{variableRule.QuantityFromGroup}");
			}

			return true;
		}

		private void clbConditions_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// The condition is read from the binding source's current row, not from e.Index.
			DataRowView drv = (DataRowView)bsConditions.Current;
			string name = drv["Name"].ToString();

			// ItemCheck fires before the box changes state. Assigning e.NewValue in each case
			// decides the final state: a cancelled or empty picker turns a check back into an
			// uncheck.
			switch (name)
			{
                case "GoodID":
					if (e.NewValue == CheckState.Checked)
					{
                        if (!SelectDictionaryElement(ECodeDataType.Goods))
                            e.NewValue = CheckState.Unchecked;
                    }
					else
						variableRule.GoodID = null;
					break;

				case "GoodException":
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectDictionaryException(ECodeDataType.Goods))
							e.NewValue = CheckState.Unchecked;
					}
					else
						variableRule.GoodException = null;
					break;

				case "GoodsGroups":
				case "PartnersGroups":
					{
						// "GoodsGroups" minus "Groups" gives "Goods" and "PartnersGroups" gives
						// "Partners", and these are parsed as ECodeDataType names. Renaming a
						// condition or an enum member breaks this parse at runtime. On check the
						// state is set from the picker result; on uncheck the stored groups are
						// cleared.
						if (e.NewValue == CheckState.Checked)
						{
							// The result is taken as returned: true keeps the check, false (picker
							// cancelled or no groups chosen) leaves the box unchecked.
							bool resultGroupSelect = SelectGroup(
                                (ECodeDataType)Enum.Parse(typeof(ECodeDataType), name.Replace("Groups", "")));

							e.NewValue = resultGroupSelect ? CheckState.Checked : CheckState.Unchecked;
						}
						else if (name == "GoodsGroups")
							variableRule.GoodsGroupsID = null;
						else
							variableRule.PartnersGroupsID = null;
                    }
                    break;

				case "GoodsGroupsException":
					// The picker opens only on check. Cancelling the picker leaves the
					// box unchecked and returns early, so the rule description is not refreshed.
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectGroup(
							(ECodeDataType)Enum.Parse(typeof(ECodeDataType), name.Replace("GroupsException", "")),
							name))
						{
							e.NewValue = CheckState.Unchecked;
							return;
						}
					}
					else
						variableRule.GoodsGroupsException = null;
					break;

                case "PartnerID":
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectDictionaryElement(ECodeDataType.Partners))
							e.NewValue = CheckState.Unchecked;
					}
					else
						variableRule.PartnerID = null;
					break;

				case "DateRange":
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectDateRange())
							e.NewValue = CheckState.Unchecked;
					}
					else
						variableRule.DateRange = String.Empty;
					break;

				case "TimeRange":
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectTimeRange())
							e.NewValue = CheckState.Unchecked;
					}
					else
						variableRule.TimeRange = String.Empty;
					break;

				case "PartnerTurnover":
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectTurnover())
							e.NewValue = CheckState.Unchecked;
					}
					else
						variableRule.PartnerTurnover = String.Empty;
					break;

				case "OperType":
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectOperType())
							e.NewValue = CheckState.Unchecked;
					}
					else
						variableRule.OperType = 0;
					break;

				case "SelectedPayType":
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectedPayType())
							e.NewValue = CheckState.Unchecked;
					}
					else
						variableRule.SelectedPayType = 0;
					break;

				case "QuantityRow":
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectQuantity())
							e.NewValue = CheckState.Unchecked;
					}
					else
						variableRule.QuantityRow = String.Empty;
					break;

                case "QuantityFromGroup":
					if (e.NewValue == CheckState.Checked)
					{
						if (!SelectQuantityFromGroup())
							e.NewValue = CheckState.Unchecked;
					}
					else
						variableRule.QuantityFromGroup = String.Empty;
                    break;

				case "TemplateDiscountGoodEvery":
					if (e.NewValue == CheckState.Checked)
					{
						// Confirming only sets the template flag on variableRule. Declining
						// unchecks the box and returns before the description is refreshed.
						if (MessageBox.Show($"Выбор данного шаблона очистит имеющийся скрипт. Желаете продолжить?", "Выбор скрипта", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						{
							e.NewValue = CheckState.Unchecked;
							return;
						}
						variableRule.IsTemplateDiscountGoodEvery = true;
					}
					else
						variableRule.IsTemplateDiscountGoodEvery = false;
				    break;
			}

			// Reached by every case that does not return early, so the text box always shows the
			// whole builder after a change.
			tbRulesText.Text = sbRuleText.ToString();
		}

		#endregion

		#region Работа с "действиями" ценового правила

		/// <summary>
		/// Получить список действий
		/// </summary>
		DataTable GetActionsTypes()
		{
			// The ID column is typed int, so the string IDs below are converted when the rows are
			// added. lbActions uses ID as its value and EditData switches on Name.
			DataTable dt = new DataTable("ActionsTypes");
			dt.Columns.Add("ID", typeof(int));
			dt.Columns.Add("Name");
			dt.Columns.Add("DisplayName");

			dt.Rows.Add("1", "ChangePrice", "Изменить цену");
			dt.Rows.Add("2", "ChangeDiscount", "Изменить скидку");
			dt.Rows.Add("4", "ChangeTaxSystem", "Изменить СНО для операции");
			dt.Rows.Add("5", "AddGood", "Добавить товар в операцию");

			return dt;
		}

		#endregion

		private void tsbCloseNotSave_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal form with Cancel, leaving bsDSpecial
			// untouched.
			DialogResult = DialogResult.Cancel;
		}

		bool CheckDataSave()
		{
			// Only the rule name is required. Focus moves to it so the user can fill it in.
			if (string.IsNullOrWhiteSpace(tbRuleName.Text))
			{
				tbRuleName.Focus();
				return false;
			}

			return true;
		}

		private void Save()
		{
			if (!CheckDataSave())
			{
				AppLogs.MessageLog("Данные заполнены не верно.", ELogStatus.Error, true);
				// None keeps the dialog open after the error message.
				DialogResult = DialogResult.None;
				return;
			}

            string script = string.Empty;
            // Text typed on the script tab is used only while that tab is selected. From any other
            // tab the script is rebuilt from variableRule.
            if (tcMain.SelectedTab == tpScript)
                script = fctbScript.Text;
            else
    			script = methodsRules.BuildScript(variableRule);

			// An empty script returns without setting DialogResult, so the form stays open and
			// nothing is written.
			if (string.IsNullOrWhiteSpace(script))
				return;

            int idRule = 0;

			if (typesChanges == TypesChanges.Change)
			{
				DataRowView drv = (DataRowView)bsDSpecial.Current;
                idRule = (int)drv["ID"];

                // A result of 0 from UpdatePriceRule means no update. Returning here leaves the
                // bound row unchanged and the form open.
                if (MethodsPricesRulesDB.UpdatePriceRule(idRule, tbRuleName.Text, script) == 0)
					return;

				drv["Name"] = tbRuleName.Text;
				drv["Script"] = script;

                ApplicationLog.AddRecord($"Изменено ценовое правило: {tbRuleName.Text}", ELogStatus.Information, "TeltaRex Commerce");
            }
			else
			{
                // The new rule is inserted with status 1. A returned ID of 0 means the insert
                // failed, and no row is added to the list.
                idRule = MethodsPricesRulesDB.AddPriceRule(tbRuleName.Text, script, 1);
				if (idRule == 0)
					return;

				// AddNew creates a row in the caller's list. It is filled to match the database
				// insert, including status 1 and its display name, so the grid shows the rule
				// without a reload.
				DataRowView drv = (DataRowView)bsDSpecial.AddNew();
				drv["ID"] = idRule;
				drv["Name"] = tbRuleName.Text;
				drv["Script"] = script;
				drv["Status"] = 1;
				drv["StatusName"] = "Включено";
			}

            // Commits the edited or new row into the underlying table before the dialog closes
            // with OK.
            bsDSpecial.EndEdit();
            DialogResult = DialogResult.OK;
        }

        private void tsbSave_Click(object sender, EventArgs e)
		{
            Save();
        }
        
		private void tcMain_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (e.TabPage == tpScript)
			{
				// Every entry into the script tab overwrites the editor with a script freshly
				// built from variableRule, so manual edits survive only while the tab stays
				// selected.
				string rulesText = methodsRules.BuildScript(variableRule);
				fctbScript.Text = rulesText;
			}
		}

        protected override void OnKeyDown(KeyEventArgs e)
        {
			base.OnKeyDown(e);
			// Ctrl+S and F9 run the same Save as the toolbar button, with the same validation and
			// database write.
			if (e.Control && e.KeyCode == Keys.S)
			{
                Save();
            }
            else if (e.KeyCode == Keys.F9)
			{
                Save();
            }
            else if (e.Control && e.KeyCode == Keys.B)
            {
                // Ctrl+B picks the script the same way Save does and passes it to
                // methodsRules.GetScript without saving anything.
                string script = string.Empty;
                if (tcMain.SelectedTab == tpScript)
                    script = fctbScript.Text;
                else
                    script = methodsRules.BuildScript(variableRule);

                methodsRules.GetScript(script);
            }
			else if (e.KeyCode == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
			}
		}

		private void EditData()
		{
			// The action comes from the list's current row. A double-click and the Edit button
			// both act on it.
			DataRowView drv = (DataRowView)bsActions.Current;
			string actionName = drv["Name"].ToString();

			switch (actionName)
			{
				case "ChangePrice":
					{
						using (FActionOptions frm = new FActionOptions(EPriceRule.ChangePrice))
						{
							// Cancelling, or an empty Action, returns before variableRule or the
							// description is touched.
							if (frm.ShowDialog() != DialogResult.OK)
								return;

							if (string.IsNullOrWhiteSpace(frm.Action))
								return;

							variableRule.ChangePrice = frm.Action;

							sbRuleText.AppendLine($"######### Изменить цену товара: #########");
							sbRuleText.AppendLine($"{variableRule.ChangePrice}");
						}
					}
					break;

				case "ChangeDiscount":
					{
						using (FActionOptions frm = new FActionOptions(EPriceRule.ChangeDiscont))
						{
							if (frm.ShowDialog() != DialogResult.OK)
								return;

							if (string.IsNullOrWhiteSpace(frm.Action))
								return;

							variableRule.ChangeDiscount = frm.Action;
							sbRuleText.AppendLine($"######### Изменить скидку на товар: #########");
							sbRuleText.AppendLine($"{variableRule.ChangeDiscount}");
						}
					}
					break;

				case "ChangeTaxSystem":
					{
						using (FSelectOperType frm = new FSelectOperType(EFormMethod.emMarkSelect))
						{
							if (frm.ShowDialog() != DialogResult.OK)
								return;

							// An OperType of 0 counts as no selection, and the action is skipped.
							if (frm.OperType == 0)
								return;

							variableRule.SelectedTaxSystem = frm.OperType;
							sbRuleText.AppendLine($"######### Изменить СНО в операции: #########");
							sbRuleText.AppendLine($"{frm.OperTypeName}");
						}
					}
					break;

				case "AddGood":
					// Only the first selected row is used. Its ID is written as a C# declaration
					// ahead of the TemplateAddGood resource script. For ID 42 the script starts
					// with the comment line and then "int goodID = 42;".
					FDictionary frmDict = new FDictionary(String.Empty, dsGlobalData, null, "");
					frmDict.TypeData = (int)ECodeDataType.Goods;
					frmDict.TypeChange = (int)TypesChanges.ChooseRow;

					if (frmDict.ShowDialog() == DialogResult.OK)
					{
						DataRow[] drs = frmDict.DictRows;
						if (drs == null || drs.Length == 0)
							return;

						string script = $"// ID добавляемого товара\n";
						script += $"int goodID = {drs[0]["ID"]};\n";
						script += MethodsRules.GetResourceScript("TemplateAddGood");

						variableRule.AddGood = script;
						sbRuleText.AppendLine($"######### Добавить товар в операцию: #########");
						sbRuleText.AppendLine($"{drs[0]["DisplayName"]}");
					}
					else
						return;
					break;
			}

			// Reached only when an action was stored, so the description refreshes just after a
			// successful edit.
			tbRulesText.Text = sbRuleText.ToString();
		}

		private void btnEditAction_Click(object sender, EventArgs e)
		{
			EditData();
		}

		private void lbActions_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			EditData();
		}
	}
}
