/*
 * Stores the constructor's arguments in fields and turns a year and quarter into a pair of date
 * strings for querying.
 */
using System;
using System.Windows.Forms;
using LormeVan.UI.Components;

namespace PelvoZa
{
    public partial class fLoadingData : TeltaRexForm
    {
        private int TypeData = 0;
        private string ObjectID;
        private string Alko;
        private string Year;
        private int Kvartal;
        public fLoadingData(int TypeData,string Year,int Kvartal,string ObjectID="1",string Alko="")
        {
            ShowWaitForm(string.Empty, 0);

            this.TypeData = TypeData;
            this.ObjectID = ObjectID;
            this.Alko = Alko;
            this.Year = Year;
            this.Kvartal = Kvartal;
            InitializeComponent();


        }
        # region DataQuary
        /// <summary>
        /// DateTo is the first day of the following quarter, so Year "2023" with Kvartal 4 gives
        /// "2023-10-01" and "2024-01-01".
        /// </summary>
        private void GetData(string Year,int Kvartal,out string DateFrom,out string DateTo)
        {
            // If Kvartal is outside 1 to 4, both outputs stay as the current local time string
            // instead of a yyyy-MM-dd date.
            string OUT_DateFrom = DateTime.Now.ToString();
            string OUT_DateTo = DateTime.Now.ToString();
            if (Kvartal == 1)
            {
                OUT_DateFrom = Year + "-01-01";
                OUT_DateTo = Year + "-04-01";
            }
            else if (Kvartal == 2)
            {
                OUT_DateFrom = Year + "-04-01";
                OUT_DateTo = Year + "-07-01";
            }
            else if (Kvartal == 3)
            {
                OUT_DateFrom = Year + "-07-01";
                OUT_DateTo = Year + "-10-01";
            }
            else if (Kvartal == 4)
            {
                OUT_DateFrom = Year + "-10-01";
                // Only quarter 4 parses Year as a number, so a non-numeric Year throws a
                // FormatException here but not for the other quarters.
                OUT_DateTo = (Convert.ToInt32(Year)+1).ToString() + "-01-01";
            }
            DateFrom = OUT_DateFrom;
            DateTo = OUT_DateTo;
        }
        #endregion
        #region UI
        private void fLoadingData_Load(object sender, EventArgs e)
        {

        }
        #endregion


    }
}
