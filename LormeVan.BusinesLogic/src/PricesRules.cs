/*
 * Turns price rules into C# source, compiles it at run time with CSScript and runs it against a
 * document's rows. BuildScript converts one Variable, holding a rule's conditions and actions,
 * into a method body. ActivateRules takes the enabled, unexpired rows of the PricesRules table in
 * Priority order, wraps each row's stored Script as a static method StartRule1, StartRule2 and so
 * on, compiles them together and invokes each on the same rows and operation data. The compiled
 * assembly is kept in a static field keyed by the full source text, and reused while that text
 * does not change. ActivateRules needs an instance made with the DataSet constructor; the
 * parameterless one leaves the rule list unset.
 */
using CSScriptLibrary;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public class MethodsRules
    {
        private DataSet dsGlobalData;

        /// <summary>
        /// View over the PricesRules table. ActivateRules sets its Filter and Sort on every call,
        /// and both of its loops rely on walking this view in the same order.
        /// </summary>
        private BindingSource bsRules;

        /// <summary>
        /// Static, so every instance shares it. Item1 holds the full generated source and Item2 the
        /// assembly compiled from it. The field is replaced as a whole by a new Tuple and never
        /// changed in place.
        /// </summary>
        private static Tuple<string, Assembly> compiledRules;

        /// <summary>
        /// Only this constructor creates bsRules. With the parameterless constructor bsRules stays
        /// null, so ActivateRules cannot run on such an instance.
        /// </summary>
        public MethodsRules(DataSet dsGlobalData)
        {
            this.dsGlobalData = dsGlobalData;

            bsRules = new BindingSource();

            MethodsPricesRulesDB.GetRecords();

            bsRules.DataSource = CurrentSettings_v2.dsGlobalData.Tables["PricesRules"];
        }

        public MethodsRules() { }

        public static string GetResourceScript(string name)
        {
            return new MethodsRules().ReadResourceScript(name);
        }

        #region Скрипты
        /// <summary>
        /// Both failure paths log the problem and return an empty string, so a caller cannot tell a
        /// missing resource from an empty one.
        /// </summary>
        private string ReadResourceScript(string Name)
        {
            try
            {
                // The short name is expanded to the manifest resource name. For example,
                // TemplateDiscountGoodEvery becomes
                // ZalvaLio.PricesRules.Scripts.TemplateDiscountGoodEvery.txt.
                Name = "ZalvaLio.PricesRules.Scripts." + Name + ".txt";
                string result = string.Empty;
                Assembly assembly = Assembly.GetExecutingAssembly();

                using (var stream = assembly.GetManifestResourceStream(Name))
                {
                    if (stream == null)
                    {
                        AppLogs.MessageLog("Не удаётся получить данные по ресурсу [" + Name + "]", ELogStatus.Warning, false);
                        return string.Empty;
                    }
                    using (StreamReader script = new StreamReader(stream))
                    {
                        result = script.ReadToEnd();
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ReadResourceScript]", ELogStatus.Information, false, true);
                return string.Empty;

            }
        }
        #endregion

        /// <summary>
        /// Produces only a method body. The text uses bsDataRows, opData, IsUsed and Var, which the
        /// method wrapper written by ActivateRules and GetScript declares. Checks that apply to the
        /// whole rule come first and end the method with return false. Per-row checks and actions
        /// follow inside one loop over the rows, where a failed check skips the row with continue.
        /// The AddGood text and return IsUsed close the body. Each string property of the Variable
        /// is pasted in verbatim, so it must be valid C# where it lands.
        /// </summary>
        public string BuildScript(Variable variableRule)
        {
            StringBuilder stb = new StringBuilder();

            #region проверки правила активации

            // Проверка срока действия скидки
            if (!string.IsNullOrWhiteSpace(variableRule.DateRange))
            {
                // DateRange must be a complete boolean expression. For example, DateTime.Now.Month
                // == 12 becomes if ((DateTime.Now.Month == 12) == false), followed by return
                // false.
                stb.AppendLine("\nif ((" + variableRule.DateRange + ") == false)");
                stb.AppendLine("return false;");
            }

            // Проверка времени действия скидки
            if (!string.IsNullOrWhiteSpace(variableRule.TimeRange))
            {
                stb.AppendLine("\nif ((" + variableRule.TimeRange + ") == false)");
                stb.AppendLine("return false;");
            }

            // Проверика группы партнёров
            if (variableRule.PartnersGroupsID != null && variableRule.PartnersGroupsID.Length != 0)
            {
                stb.AppendLine("IsUsed = false;");
                // For PartnersGroupsID {3, 7} this emits Var.PartnersGroupsID = new int[] {3,7};
                // and then, on a new line started by the leading \n, a test that
                // opData.Partner.GroupID is one of them.
                stb.Append("Var.PartnersGroupsID = new int[] {");
                stb.Append(string.Join(",", variableRule.PartnersGroupsID));
                stb.Append("}; ");
                stb.AppendLine("\nif (Array.IndexOf(Var.PartnersGroupsID, opData.Partner.GroupID) == -1)");
                stb.AppendLine("return false;");
            }

            // Проверика партнёра
            if (variableRule.PartnerID != null && variableRule.PartnerID.Length != 0)
            {
                stb.Append("Var.PartnerID = new int[] {");
                stb.Append(string.Join(",", variableRule.PartnerID));
                stb.Append("}; ");
                stb.AppendLine("\nif (Array.IndexOf(Var.PartnerID, opData.Partner.ID) == -1)");
                stb.AppendLine("return false;");
            }

            // Проверика оборота партнёра
            if (!string.IsNullOrWhiteSpace(variableRule.PartnerTurnover))
            {
                stb.Append("decimal TurnoverSum = opData.Partner.GetTurnover();");
                // PartnerTurnover is a format string whose {0} becomes the name TurnoverSum, so
                // {0} >= 10000 turns into TurnoverSum >= 10000. Any literal brace must be doubled
                // or string.Format throws. The result is written back into the caller's Variable,
                // so afterwards the property holds the substituted text.
                variableRule.PartnerTurnover = string.Format(variableRule.PartnerTurnover, "TurnoverSum");
                stb.AppendLine("\nif ((" + variableRule.PartnerTurnover + ") == false)");
                stb.AppendLine("return false;");
            }

            // Тип документа
            if (variableRule.OperType != 0)
            {
                // Reached only for a non-zero OperType; zero means any operation type and emits no
                // check. SelectedPayType below uses the same convention.
                stb.Append("Var.OperType = ");
                stb.Append(variableRule.OperType.ToString());
                stb.Append(";");
                stb.AppendLine("\nif (Var.OperType != opData.TypeOperation)");
                stb.AppendLine("return false;");
            }

            if (variableRule.SelectedPayType != 0)
            {
                stb.Append("Var.SelectedPayType = ");
                stb.Append(variableRule.SelectedPayType.ToString());
                stb.Append(";");
                stb.AppendLine("\nif (Var.SelectedPayType != opData.SelectedPayType)");
                stb.AppendLine("return false;");
            }

            if (!string.IsNullOrWhiteSpace(variableRule.QuantityFromGroup))
            {
                // Sums Quantity over the rows whose GroupID is in GoodsGroupsID, then tests that
                // sum with the rule text, which must begin with an operator: >= 10 gives if
                // ((QuantityFromGroup >= 10) == false). If GoodsGroupsID is empty, the loop body
                // is empty and the sum stays 0.
                stb.AppendLine("decimal QuantityFromGroup = 0;");
                stb.AppendLine("foreach(Operation dataRow in bsDataRows)");
                stb.AppendLine("{");
                if (variableRule.GoodsGroupsID != null && variableRule.GoodsGroupsID.Length != 0)
                {
                    stb.Append("Var.GoodsGroupsID = new int[] {");
                    stb.Append(string.Join(",", variableRule.GoodsGroupsID));
                    stb.Append("}; ");
                    stb.AppendLine("\nif (Array.IndexOf(Var.GoodsGroupsID, dataRow.GroupID) == -1)");
                    stb.AppendLine("continue;");

                    stb.AppendLine("QuantityFromGroup += dataRow.Quantity;");
                }
                stb.AppendLine("}");
                stb.Append("\nif ((QuantityFromGroup ");
                stb.Append(variableRule.QuantityFromGroup);
                stb.AppendLine(") == false) ");
                stb.AppendLine("return false;");
            }

            #endregion

            #region проверки в строках документа

            // проверка начала цикла
            stb.AppendLine("foreach(Operation dataRow in bsDataRows)");
            // Everything emitted from here up to the closing brace runs once per row, so a
            // continue in the checks below skips only that row.
            stb.AppendLine("{");

            //Группы кроме
            if (variableRule.GoodsGroupsException != null && variableRule.GoodsGroupsException.Length != 0)
            {
                // Exclusions are emitted before the inclusion checks, so a row in an excluded
                // group, or with an excluded good, is skipped even when GoodID or GoodsGroupsID
                // lists it.
                stb.Append("Var.GoodsGroupsException = new int[] {");
                stb.Append(string.Join(",", variableRule.GoodsGroupsException));
                stb.Append("}; ");
                stb.AppendLine("\nif (Array.IndexOf(Var.GoodsGroupsException, dataRow.GroupID) != -1)");
                stb.AppendLine("continue;");
            }

            //Товары кроме
            if (variableRule.GoodException != null && variableRule.GoodException.Length != 0)
            {
                stb.Append("Var.GoodException = new int[] {");
                stb.Append(string.Join(",", variableRule.GoodException));
                stb.Append("}; ");
                stb.AppendLine("\nif (Array.IndexOf(Var.GoodException, dataRow.GoodID) != -1)");
                stb.AppendLine("continue;");
            }

            // Проверка id товара
            if (variableRule.GoodID != null && variableRule.GoodID.Length != 0)
            {
                // IsUsed is cleared before each inclusion test and set again only when the row
                // passes, so it is true only after a row has got through this check.
                stb.AppendLine("IsUsed = false;");
                stb.Append("Var.GoodID = new int[] {");
                stb.Append(string.Join(",", variableRule.GoodID));
                stb.Append("}; ");
                stb.AppendLine("\nif (Array.IndexOf(Var.GoodID, dataRow.GoodID) == -1)");
                stb.AppendLine("continue;");
                stb.AppendLine("IsUsed = true;");
            }

            // Проверка id группы
            if (variableRule.GoodsGroupsID != null && variableRule.GoodsGroupsID.Length != 0)
            {
                stb.AppendLine("IsUsed = false;");
                stb.Append("Var.GoodsGroupsID = new int[] {");
                stb.Append(string.Join(",", variableRule.GoodsGroupsID));
                stb.Append("}; ");
                stb.AppendLine("\nif (Array.IndexOf(Var.GoodsGroupsID, dataRow.GroupID) == -1)");
                stb.AppendLine("continue;");
                stb.AppendLine("IsUsed = true;");
            }

            // Проверка количества в строке документа
            if (!string.IsNullOrWhiteSpace(variableRule.QuantityRow))
            {
                // Like QuantityFromGroup, QuantityRow must begin with an operator: > 5 yields if
                // ((dataRow.Quantity > 5) == false) continue;.
                stb.AppendLine("IsUsed = false;");
                stb.Append("\nif ((dataRow.Quantity ");
                stb.Append(variableRule.QuantityRow);
                stb.AppendLine(") == false) ");
                stb.AppendLine("continue;");
                stb.AppendLine("IsUsed = true;");
            }

            #endregion

            #region Шаблоны изменения данных

            //Шаблон действия по умолчанию 
            //Используется для любого товара либо выбранного товара        
            if (variableRule.IsTemplateDiscountGoodEvery)
                stb.AppendLine(ReadResourceScript("TemplateDiscountGoodEvery"));
            #endregion

            #region Действия в строках документа

            // изменение цены
            if (!string.IsNullOrWhiteSpace(variableRule.ChangePrice))
            {
                // Assigned to each row that passed the checks. The text may use dataRow; for
                // example, dataRow.PriceOut - 10 lowers each matching price by 10.
                stb.Append("dataRow.PriceOut = ");
                stb.Append(variableRule.ChangePrice);
                stb.AppendLine(";");
            }

            // изменение скидки
            if (!string.IsNullOrWhiteSpace(variableRule.ChangeDiscount))
            {
                stb.Append("dataRow.Discount = ");
                stb.Append(variableRule.ChangeDiscount);
                stb.AppendLine(";");
            }

            //Смена системы налогообложения сразу в активной части
            if (variableRule.SelectedTaxSystem != 0)
            {
                // The return inside the loop ends the rule at the first row that passes the
                // checks. Later rows and the AddGood text are then never reached, and the rule
                // reports true.
                stb.Append($"opData.SelectedTaxSystem = {variableRule.SelectedTaxSystem};\n");
                stb.AppendLine("return true;");
            }

            #endregion

            stb.AppendLine("}");

            //Пример: Состав [товар 1, процент1], [товар 1, товар 2, процент2], [товар1, товар2, товар3, процент2]
            if (!string.IsNullOrWhiteSpace(variableRule.AddGood))
            {
                // Pasted after the loop as raw statements, so it runs once per rule, not once per
                // row.
                stb.Append(variableRule.AddGood);
            }

            // The rule's result is false unless the emitted checks, the template or the pasted
            // text left IsUsed true.
            stb.Append("return IsUsed;");

            return stb.ToString();
        }

        /// <summary>
        /// Wraps a rule body in the same method text that ActivateRules uses, as a single
        /// StartRule, and only shows the result in a message box; nothing is compiled or run.
        /// </summary>
        public void GetScript( string UserScript)
        {
            StringBuilder stb = new StringBuilder();
            stb.AppendLine("using System;");
            stb.AppendLine("using System.Data;");
            stb.AppendLine("using System.Windows.Forms;");
            stb.AppendLine("using LormeVan.TeltaRex;");
            stb.AppendLine("using LormeVan.BusinesLogic;");
            stb.AppendLine("    public static bool StartRule(BindingSource bsDataRows, OperationData opData)");
            stb.AppendLine("    {");
            stb.AppendLine("        try");
            stb.AppendLine("        {");
            stb.AppendLine("            bool IsUsed = false;");
            stb.AppendLine("            Variable Var = new Variable();");
            stb.AppendLine(UserScript);
            stb.AppendLine("        }");
            stb.AppendLine("        catch");
            stb.AppendLine("        {");
            stb.AppendLine("            return false;");
            stb.AppendLine("        }");
            stb.AppendLine("    }");

            MessageBox.Show(stb.ToString());
        }

        /// <summary>
        /// Runs the rules as the two-argument form does; the names of the rules that applied are
        /// added to sbActiveRules (comma-separated) for the caller to show.
        /// </summary>
        public bool ActivateRules(BindingSource bsDataRows, OperationData opData, ELoyaltyTypeStart typeStart = ELoyaltyTypeStart.ПриИзменененииВОперациях, StringBuilder sbActiveRules = null)
        {
            // The builder is held in a field for the inner call and cleared in finally. That way
            // later two-argument calls do not append to it, even after an exception.
            activeRules = sbActiveRules;
            try { return ActivateRules(bsDataRows, opData); }
            finally { activeRules = null; }
        }

        private StringBuilder activeRules;

        /// <summary>
        /// Returns true when no rule is active or all rules ran. Returns false when compiling,
        /// finding or invoking a rule method throws. A rule's own result only decides whether its
        /// name is logged and reported. Exceptions inside a rule body are caught in the generated
        /// method and come back as false.
        /// </summary>
        public bool ActivateRules(BindingSource bsDataRows, OperationData opData)
        {
            // Keeps rules with Status 1 whose ValidityDate is not before the start of today, so a
            // rule ending today still runs all day. Rows holding the literal date in the second
            // comparison pass whatever today's date is.
            bsRules.Filter = string.Format("Status = 1 AND (Convert([ValidityDate], System.DateTime) >= '{0:yyyy-MM-dd 00:00:00}' OR ValidityDate = '1900-01-01 00:00:00')", DateTime.Now);

            // With no active rules, nothing is compiled and the call counts as a success.
            if (bsRules.Count == 0)
                return true;

            // Ascending Priority fixes the run order. The counter i numbers the methods in this
            // order, so the compile loop and the call loop must walk bsRules identically.
            bsRules.Sort = "Priority";

            int i = 1;

            StringBuilder stb = new StringBuilder();

            try
            {
                //Первое считывание строк - генерация строки скриптов
                stb.AppendLine("using System;");
                stb.AppendLine("using System.Data;");
                stb.AppendLine("using System.Windows.Forms;");
                stb.AppendLine("using LormeVan.TeltaRex;");
                stb.AppendLine("using LormeVan.BusinesLogic;");

                foreach (DataRowView ruleRow in bsRules)
                {
                    stb.AppendLine(string.Format("    public static bool StartRule{0}(BindingSource bsDataRows, OperationData opData)", i));
                    stb.AppendLine("    {");
                    stb.AppendLine("        try");
                    stb.AppendLine("        {");
                    stb.AppendLine("            bool IsUsed = false;");
                    stb.AppendLine("            Variable Var = new Variable();");
                    // The stored Script is a method body like the one BuildScript produces, and it
                    // must return on every path. All rules are compiled as one source, so a single
                    // invalid Script makes the compile fail and then no rule runs.
                    stb.AppendLine(ruleRow["Script"].ToString());
                    stb.AppendLine("        }");
                    stb.AppendLine("        catch");
                    stb.AppendLine("        {");
                    stb.AppendLine("            return false;");
                    stb.AppendLine("        }");
                    stb.AppendLine("    }");
                    i++;
                }

                //Компиляция и выполнение скриптов
                string source = stb.ToString();
                // The static field is read once so that the check and the use see the same tuple.
                // The cache is used only when the whole text matches, so any change to a rule, to
                // the order or to the set of active rules causes a recompile.
                Tuple<string, Assembly> cached = compiledRules;
                Assembly script;
                if (cached != null && cached.Item1 == source)
                    script = cached.Item2;
                else
                {
                    // LoadMethod compiles methods written without an enclosing class by supplying
                    // one, which is why the lookup below uses *. in place of the class name.
                    script = CSScript.LoadMethod(source);
                    compiledRules = Tuple.Create(source, script);
                }
                i = 1;

                foreach (DataRowView ruleRow in bsRules)
                {
                    MethodDelegate<bool> methodStaticDelegate = script.GetStaticMethod<bool>("*.StartRule" + i, bsDataRows, opData);

                    // Each rule gets the same bsDataRows and opData, so later rules see any prices
                    // or discounts an earlier rule changed.
                    bool result = methodStaticDelegate.Invoke(bsDataRows, opData);
                    i++;

                    // Two applied rules, A and then B, leave sbActiveRules holding A, B.
                    if (result && activeRules != null)
                        activeRules.Append(activeRules.Length > 0 ? ", " : "").Append(ruleRow["Name"]);
                    if (result)
                        ApplicationLog.AddRecord(string.Format("Применено ценовое правило: " + ruleRow["Name"].ToString()),
                     ELogStatus.Information, "TeltaRex Commerce");
                }

                return true;
            }
            catch (Exception ex)
            {
                LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "Ошибка ценового правила.", ELogStatus.Warning, true, false);
                return false;
            }
        }
    }

    /// <summary>
    /// When a price rule is run ([PricesRules].[TypeStart]). No code or script sets or compares
    /// other numbers: MethodsRules reads the rules without TypeStart, so every enabled rule runs.
    /// </summary>
    public enum ELoyaltyTypeStart
    {
        ПриИзменененииВОперациях = 1,
    }

    /// <summary>
    /// Settings of one rule, read by BuildScript. The generated code also creates an instance named
    /// Var to hold the ID arrays. A zero, a null or empty array, or a blank string means that
    /// condition or action is left out.
    /// </summary>
    public class Variable
    {
        public int OperType { get; set; }
        public int SelectedPayType { get; set; }
        public int SelectedTaxSystem { get; set; }
        public int[] GoodID { get; set; }
        public int[] GoodsGroupsID { get; set; }
        public int[] GoodException { get; set; }
        public int[] GoodsGroupsException { get; set; }
        public int[] PartnerID { get; set; }
        public int[] PartnersGroupsID { get; set; }
        public string PartnerTurnover { get; set; }
        public string DateRange { get; set; }
        public string TimeRange { get; set; }
        public string QuantityRow { get; set; }
        public string QuantityFromGroup { get; set; }
        public string ChangePrice { get; set; }
        public string ChangeDiscount { get; set; }
        public string AddGood { get; set; }
        public bool IsTemplateDiscountGoodEvery { get; set; } = false;
        public Variable() { }
    }
}
