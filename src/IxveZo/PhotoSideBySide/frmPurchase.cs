using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    // SKELETON: to be written
    public class frmPurchase : CustomForm
    {
        public static DisplayMessageType1 Msg;
        public static bool RenMove;
        public static string Datefrom = "";
        public static string Datelast = "";
        public frmPurchase(DisplayMessageType1 msg) { }
        public frmPurchase(DisplayMessageType1 msg, string datefrom, string datelast) { }
    }
}
