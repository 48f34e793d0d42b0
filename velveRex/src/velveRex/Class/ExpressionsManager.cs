/*
 * Routes a field to one of four arithmetic operators, chosen by the field's Expressions option.
 * That operator rewrites the field's FieldValue in place.
 */
namespace velveRex.Class
{
    /// <summary>
    /// 分析自由事件,变化_管理者
    /// </summary>
    public class ExpressionsManager
    {

        /// <summary>
        /// Each operator is created once with Multiple 0 and reused for every call, so its Multiple
        /// applies to every field it handles.
        /// </summary>
        ExpressionsRide Ride = new ExpressionsRide();
        ExpressionsExcept Except = new ExpressionsExcept();
        ExpressionsPlus Plus = new ExpressionsPlus();
        ExpressionsDecrease Decrease = new ExpressionsDecrease();	



        public void Execute(FieldItem e)
        {
            // eoNull, or any option not listed below, matches no case, so the field is returned
            // unchanged.
            switch (e.Expressions)
            {	
                case ExpressionsOption.eoExpressionsRide:
                    Ride.Execute(e);
                    break;
                case ExpressionsOption.eoExpressionsExcept:
                    Except.Execute(e);
                    break;
                case ExpressionsOption.eoExpressionsPlus:
                    Plus.Execute(e);
                    break;
                case ExpressionsOption.eoExpressionsDecrease:
                    Decrease.Execute(e);
                    break;
            }
        }
    }
}
