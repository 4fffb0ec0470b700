namespace DalvoDor.Web.Shopping
{
    public partial class BuyOrder
    {
        protected global::DalvoDor.Web.controls.allHead allHead1;

        protected global::System.Web.UI.WebControls.Label msg;

        protected global::System.Web.UI.WebControls.Label ordermsg;

        protected global::System.Web.UI.WebControls.Label paymsg;

        protected global::DalvoDor.Web.controls.allBottom allBottom1;
    }
}
