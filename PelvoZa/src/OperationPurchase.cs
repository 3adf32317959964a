/*
 * Holds one purchase operation for binding: the operation type, object, producer and purchaser
 * with their tax numbers, the quantities, the purchase date and the document numbers.
 * PropertyChanged is declared, but the auto-properties shown never raise it.
 */
using System;
using System.ComponentModel;

namespace PelvoZa
{
   public class OperationPurchase : INotifyPropertyChanged
   {
      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Raises PropertyChanged with the given name and does nothing when there are no subscribers.
      /// </summary>
      protected virtual void OnPropertyChanged(string propertyName)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }

      public int Opertype { set; get; }
      public string OpertypeText { set; get; }
      public int ObID { set; get; }
      public string ObDisplayName { set; get; }
      public int ProdID { set; get; }
      public string ProdName { set; get; }

      public string ProdINN { set; get; }
      public string ProdKPP { set; get; }
      public string CodeAP { set; get; }
      public int PurchID { set; get; }
      public string PurchName { set; get; }
      public string PurchINN { set; get; }
      public string PurchKPP { set; get; }
      public decimal Quantity { set; get; }
      public decimal QuantitySverka { set; get; }
      public DateTime PurcDate { set; get; }
      public string PurchNumb { set; get; }
      public string DocNumber { set; get; }
   }
}
