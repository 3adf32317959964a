/*
 * Loads a reconciliation XML file chosen by the user and writes its quantities back onto the
 * organization's purchase records. LoadSverkaFile opens the file and asks DeserializeSverka to try
 * each known schema type in turn. It hands a SverkaType1 result to LoadSverkaType1, which matches
 * every product line to an OperationPurchase and sets its QuantitySverka. A cancelled dialog, an
 * unreadable file or a failed deserialization ends with false, while unmatched lines are only
 * logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeVan.BusinesLogic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using PelvoZa.Schems.SverkaType1;

namespace PelvoZa
{
    /// <summary>
    /// Загрузка сверки
    /// </summary>
    public class LoadSverka
    {
        /// <summary>
        /// Reparses the document's InnerXml with an XmlSerializer for T. Any exception, such as a
        /// root element that does not fit T, is swallowed and gives false with filex set to null,
        /// so the caller can move on to the next candidate type.
        /// </summary>
        private bool DeserializeSverka(Type T, XmlDocument xml, out object filex)
        {
            try
            {
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(xml.InnerXml)))
                {
                    filex = new System.Xml.Serialization.XmlSerializer(T).Deserialize(reader);
                }
                return true;
            }
            catch
            {
                filex = null;
                return false;
            }
        }

        /// <summary>
        /// Загрузка формы 1.3 сверка
        /// </summary>
        /// <param name="organization"></param>
        public bool LoadSverkaFile(OrganizationAlco organization, int obID)
        {
            OpenFileDialog fd = new OpenFileDialog();
            if (fd.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            object file = null;
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            try
            {
                xml.Load(fd.FileName);
            }
            catch
            {
                return false;
            }
            // Candidate types are tried in list order and the first that deserializes wins. If
            // every attempt fails, file is left null by the last attempt and the method returns
            // false.
            List<Type> ListType = new List<Type>();
            ListType.Add(typeof(PelvoZa.Schems.SverkaType1.SverkaType1));
            foreach (var Ts in ListType)
            {
                if (DeserializeSverka(Ts, xml, out file))
                {
                    break;
                }
            }
            if (file == null)
            {
                return false;
            }
            SverkaType1 file1 = file as SverkaType1;
            if (file1 != null)
            {
                if (LoadSverkaType1(file1, obID, organization))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// supID is matched against PurchID. For each product line, the first purchase with the
        /// same producer INN and KPP, document number, Оборот code and supplier is updated. Lines
        /// with no match are logged one by one and counted, then reported together in one visible
        /// message, and the method still returns true.
        /// </summary>
        private bool LoadSverkaType1(SverkaType1 file, int supID, OrganizationAlco organization)
        {
            int countErr = 0;
            foreach (var oborot in file.Документ.Оборот)
            {
                string codeAP = oborot.П000000000003;
                foreach (var prod in oborot.СведПроизвИмпорт)
                {
                    string INN = prod.INN;
                    string KPP = prod.KPP;
                    foreach (var postprod in prod.Продукция)
                    {
                        string docnumber = postprod.П200000000014;
                        OperationPurchase recordsPurch = organization.OperationPurchaseList.FirstOrDefault(x => x.ProdINN == INN && x.ProdKPP == KPP && x.PurchNumb == docnumber && x.CodeAP == codeAP && x.PurchID == supID);
                        if (recordsPurch == null)
                        {
                            AppLogs.MessageLog("Код АП [" + codeAP + "]Не найден приход № [" + docnumber + "] для производителя ИНН = [" + INN + "], КПП = [" + KPP + "]", ELogStatus.Error, false);
                            countErr++;
                        }
                        else
                        {
                            recordsPurch.QuantitySverka = postprod.П200000000016;
                        }
                    }
                }
            }
            if (countErr > 0)
            {
                AppLogs.MessageLog(string.Format("При загрузке сверки пропущено [{0}] документов. Подробности в лог-файле", countErr), ELogStatus.Error, true);
            }
            return true;
        }
    }
}
