/*
 * Keeps one movement row's figures consistent with the balance rule while they are edited. Callers
 * load figures with isChanged false, which only stores them, then set isChanged to true so later
 * edits rebalance the row. Loading with the flag already on would rewrite op4 or the closing
 * balance on each assignment. Each balancing setter writes the derived backing field directly, so
 * one edit never runs a second setter. It raises PropertyChanged for both the edited figure and
 * the derived one.
 */
using System;

namespace PelvoZa
{
   /// <summary>
   /// An editable movement row for one outlet, producer and product code. The balance rule is Post
   /// = Prev + Op1 - Op2 - Op3 + Op4 + Op34 - Op39 + Op8 - Op7.
   /// </summary>
   public class OperationProducer : System.ComponentModel.INotifyPropertyChanged
   {
      /// <summary>
      /// When false, setters only store values, which allows loading without recalculation. When
      /// true, a change recomputes the dependent figure and raises PropertyChanged.
      /// </summary>
      public bool isChanged { set; get; }

      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Each call passes an explicit name, since the derived figure's name differs from the
      /// calling setter's; with no subscribers the null-conditional call does nothing.
      /// </summary>
      private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = "")
      {
         PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
      private decimal prevDAL;
      public decimal PrevDAL
      {
         set
         {
            // An equal value skips both branches, so setting the same figure neither recalculates
            // nor notifies, whatever the flag is.
            if (value != prevDAL && isChanged == true)
            {
               // Changing an input while editing keeps the closing balance fixed and absorbs the
               // difference in op4. Example: Post 10, Prev 8 and Op1 3 with all others zero give
               // op4 = -1.
               op4DAL = PostDAL - (value + Op1DAL - Op2DAL - Op3DAL + Op34DAL - Op39DAL + Op8DAL - Op7DAL);
               prevDAL = value;
               NotifyPropertyChanged("PrevDAL");
               NotifyPropertyChanged("Op4DAL");
            }
            else
            {
               // With the flag off, the value is stored alone, so op4 and the closing balance may
               // no longer satisfy the rule until something rebalances them.
               if (value != prevDAL && isChanged == false)
               {
                  prevDAL = value;
               }
            }
         }
         get
         {
            return prevDAL;
         }
      }

      public int ObID { set; get; }
      public string Object { set; get; }
      public string ObFSRSRID { set; get; }
      public int PID { set; get; }
      public string Producer { set; get; }
      public string ProducerFSRAR { set; get; }
      public string INN { set; get; }
      public string KPP { set; get; }
      public string CodeAP { set; get; }

      /// <summary>
      /// These figures are plain auto-properties that no setter reads or adjusts, so they never
      /// take part in balancing.
      /// </summary>
      public decimal PrevDALEGAIS { set; get; }
      public decimal PrevDALEGAISR1 { set; get; }
      public decimal PrevDALEGAISR2 { set; get; }
      public decimal PrevDALDekl { set; get; }

      /// <summary>
      /// This public auto-property is the backing store for Op1DAL, so writing it directly skips
      /// recalculation and notification.
      /// </summary>
      public decimal op1DAL { set; get; }

      public decimal Op1DAL
      {
         set
         {
            if (value != op1DAL && isChanged == true)
            {
               // The field is stored before the closing balance is recomputed, because the formula
               // reads Op1DAL; reversing the order would use the old value. Example: Prev 8, op4
               // -1, others zero, Op1 set to 5 gives Post 12.
               op1DAL = value;
               // Changing Op1 instead keeps op4 and recalculates the closing balance, unlike the
               // other inputs.
               postDAL = PrevDAL + Op1DAL - Op2DAL - op3DAL + Op4DAL + Op34DAL - Op39DAL + Op8DAL - Op7DAL;
               NotifyPropertyChanged("Op1DAL");
               NotifyPropertyChanged("PostDAL");
            }
            else
            {
               if (value != op1DAL && isChanged == false)
               {
                  op1DAL = value;
               }
            }
         }
         get
         {
            return op1DAL;
         }
      }
      private decimal op2DAL;
      /// <summary>
      /// Op2 is subtracted in the rule, so raising it raises op4 by the same amount.
      /// </summary>
      public decimal Op2DAL
      {
         set
         {
            if (value != op2DAL && isChanged == true)
            {
               // The new value is passed in explicitly because the getter still returns the old
               // one here. Example: Post 10, Prev 8, Op1 3, Op2 set to 2 gives op4 = 10 - 9 = 1.
               op4DAL = PostDAL - (PrevDAL + Op1DAL - value - Op3DAL + Op34DAL - Op39DAL + Op8DAL - Op7DAL);
               op2DAL = value;
               NotifyPropertyChanged("Op2DAL");
               NotifyPropertyChanged("Op4DAL");
            }
            else
            {
               if (value != op2DAL && isChanged == false)
               {
                  op2DAL = value;
               }
            }
         }
         get
         {
            return op2DAL;
         }
      }
      decimal postDAL;
      public decimal PostDAL
      {
         set
         {
            // The closing balance is stored only after op4 is computed from the inputs, none of
            // which read postDAL, so the order is free here.
            if (value != postDAL && isChanged == true)
            {
               // Setting the closing balance pushes the whole difference into op4.
               op4DAL = value - (PrevDAL + Op1DAL - Op2DAL - Op3DAL + Op34DAL - Op39DAL + Op8DAL - Op7DAL);
               postDAL = value;
               NotifyPropertyChanged("PostDAL");
               NotifyPropertyChanged("Op4DAL");
            }
            else
            {
               if (value != postDAL && isChanged == false)
               {
                  postDAL = value;
               }
            }
         }
         get
         {
            return postDAL;
         }
      }

      private decimal op3DAL;
      public decimal Op3DAL
      {
         set
         {
            if (value != op3DAL && isChanged == true)
            {
               // Example: Post 10, Prev 10, Op3 set to 4 with others zero gives op4 = 10 - 6 = 4.
               op4DAL = PostDAL - (PrevDAL + Op1DAL - Op2DAL - value + Op34DAL - Op39DAL + Op8DAL - Op7DAL);
               op3DAL = value;
               NotifyPropertyChanged("Op3DAL");
               NotifyPropertyChanged("Op4DAL");
            }
            else
            {
               if (value != op3DAL && isChanged == false)
               {
                  op3DAL = value;
               }
            }
         }
         get
         {
            return op3DAL;
         }
      }

      /// <summary>
      /// Shared backing field for op4; the balancing setters write it directly rather than through
      /// Op4DAL so that the closing balance is not recomputed in turn.
      /// </summary>
      private decimal op4DAL;
      private decimal op34DAL;

      public decimal Op34DAL
      {
         set
         {
            if (value != op34DAL && isChanged == true)
            {
               // Op34 is added in the rule, so op4 moves opposite to it. Example: Post 10, Prev
               // 10, Op34 set to 3 gives op4 -3.
               op4DAL = PostDAL - (PrevDAL + Op1DAL - Op2DAL - op3DAL + value - Op39DAL + Op8DAL - Op7DAL);
               op34DAL = value;
               NotifyPropertyChanged("Op34DAL");
               NotifyPropertyChanged("Op4DAL");
            }
            else
            {
               if (value != op34DAL && isChanged == false)
               {
                  op34DAL = value;
               }
            }
         }
         get
         {
            return op34DAL;
         }
      }
      /// <summary>
      /// Op39DAL is a plain property, so changing it never adjusts op4 or the closing balance.
      /// </summary>
      public decimal Op39DAL { set; get; }

      private decimal op7DAL;

      public decimal Op7DAL
      {
         set
         {
            if (value != op7DAL && isChanged == true)
            {
               // Op7 is subtracted, so op4 rises with it. Example: Post 10, Prev 10, Op7 set to 4
               // gives op4 4.
               op4DAL = PostDAL - (PrevDAL + Op1DAL - Op2DAL - op3DAL + Op34DAL - Op39DAL + Op8DAL - value);
               op7DAL = value;
               NotifyPropertyChanged("Op7DAL");
               NotifyPropertyChanged("Op4DAL");
            }
            else
            {
               if (value != op7DAL && isChanged == false)
               {
                  op7DAL = value;
               }
            }
         }
         get
         {
            return op7DAL;
         }
      }

      private decimal op8DAL;
      public decimal Op8DAL
      {
         set
         {
            if (value != op8DAL && isChanged == true)
            {
               // Op8 is added, so op4 falls by the increase. Example: Post 10, Prev 10, Op8 set to
               // 3 gives op4 -3.
               op4DAL = PostDAL - (PrevDAL + Op1DAL - Op2DAL - op3DAL + Op34DAL - Op39DAL + value - Op7DAL);
               op8DAL = value;
               NotifyPropertyChanged("Op8DAL");
               NotifyPropertyChanged("Op4DAL");
            }
            else
            {
               if (value != op8DAL && isChanged == false)
               {
                  op8DAL = value;
               }
            }
         }
         get
         {
            return op8DAL;
         }
      }

      public decimal Op4DAL
      {
         set
         {
            if (value != op4DAL && isChanged == true)
            {
               // Editing op4 recalculates the closing balance from all inputs, the inverse of the
               // other setters.
               postDAL = PrevDAL + Op1DAL - Op2DAL - op3DAL + value + Op34DAL - Op39DAL + Op8DAL - Op7DAL;
               op4DAL = value;
               NotifyPropertyChanged("Op4DAL");
               NotifyPropertyChanged("PostDAL");
            }
            else
            {
               if (value != op4DAL && isChanged == false)
               {
                  op4DAL = value;
               }
            }
         }
         get
         {
            return op4DAL;
         }
      }

      /// <summary>
      /// Like the other figures with this suffix, these are plain values outside the balance rule
      /// and never notify.
      /// </summary>
      public decimal PostDALEGAIS { set; get; }
      public decimal PostDALEGAISR1 { set; get; }
      public decimal PostDALEGAISR2 { set; get; }
   }
}
