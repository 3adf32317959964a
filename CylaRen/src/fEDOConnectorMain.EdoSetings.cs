/*
 * Holds configuration for a connector form: the partial form gains a case-insensitive set of
 * status identifiers, and EdoSetings carries goods groups, marking type, tax system and VAT codes.
 * Their defaults are read from CurrentSettings_v2 when an instance is created. Each numeric code
 * has a read-only text property that turns it into a display label, either by lookup in
 * TeltaRexData or by a fixed mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace CylaRen
{

    public partial class fEDOConnectorMain : Form
    {
        #region API

        /// <summary>
        /// Matching ignores case, so "confirmed" and "CONFIRMED" count as the same status.
        /// </summary>
        private static readonly HashSet<string> BelarusSignedStatusIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "CREATED",
            "CREATED_CONFIRMED",
            "CONFIRMED",
            "FINALLY_SIGNED",
            "ACCEPTED",
            "COMPLETED"
        };

        #endregion
    }


    #region EdoSetings

    public class EdoSetings
        {
            public int Group { get; set; } = CurrentSettings_v2.EDOMarkGoodGroup;
            /// <summary>
            /// Yields null when no goods group has this ID, because FirstOrDefault returns null and
            /// ?. carries it through.
            /// </summary>
            public string Group_S => TeltaRexData.GoodsGroups.FirstOrDefault(x => x.ID == Group)?.Name;

            public int GroupNoMark { get; set; } = CurrentSettings_v2.EDOGoodGroup;
            public string GroupNoMark_S => TeltaRexData.GoodsGroups.FirstOrDefault(x => x.ID == GroupNoMark)?.Name;

            public int TypeMark { get; set; } = CurrentSettings_v2.EDOMarkProductionType.ToInt();
            public string TypeMark_Name { get; set; }

            public string TypeMark_S
            {
                get
                {
                    // Reading this property can change state: an unlisted code, for example 7, is
                    // reset to 0 and reported as "not used", so later reads hit case 0.
                    switch (TypeMark)
                    {
                        case 5:
                            return $"Табак ({TypeMark_Name})";
                        case 0:
                            return $"Не используется  ({TypeMark_Name})";
                        case 1520:
                            return $"Обувь  ({TypeMark_Name})";
                        case 111:
                            return $"Пиво  ({TypeMark_Name})";
                        case 112:
                            return $"Разливное пиво  ({TypeMark_Name})";
                        case 3:
                            return $"Общий  ({TypeMark_Name})";
                    }
                    TypeMark = 0;
                    return $"Не используется  ({TypeMark_Name})";
                }
            }

            public bool isGoodTypeMarking { get; set; } = true;

            public int SNO { get; set; } = CurrentSettings_v2.EDOTaxSystem;
            /// <summary>
            /// Any value outside 1–6, including 0, gets the same label as 6.
            /// </summary>
            public string SNO_S => SNO switch
            {
                1 => "ОСН",
                2 => "УСН доход",
                3 => "УСН доход-расход",
                4 => "ЕНВД",
                5 => "ЕСН",
                6 => "Патент",
                _ => "Патент"
            };

            public int VAT { get; set; } = CurrentSettings_v2.EDOVatGroup;
            public string VAT_S
            {
                get
                {
                    var sg = TeltaRexData.VATs.FirstOrDefault(x => x.ID == VAT);
                    // Unlike Group_S, an unknown VAT ID gives an empty string rather than null.
                    return sg == null ? string.Empty : sg.DisplayName;
                }
            }
        }
    #endregion
}
