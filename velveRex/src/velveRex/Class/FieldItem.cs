/*
 * Holds one field's description: its index and name on the exterior side and on its own side, its
 * type, its value as text, and the option ExpressionsManager reads to pick an operator.
 */
namespace velveRex.Class
{
    public class FieldItem
    {
        /// <summary>
        /// Starts as eoNull, which ExpressionsManager matches to no operator, so a new item's value
        /// is left alone until an option is set.
        /// </summary>
        ExpressionsOption expressions = ExpressionsOption.eoNull;

        public ExpressionsOption Expressions
        {
            get
            {
                return expressions;
            }
            set
            {
                expressions = value;
            }
        }

        /// <summary>
        /// The exterior index and name default to 0 and "", the same defaults as FieldIndex and
        /// FieldName.
        /// </summary>
        int exteriorfieldindex = 0;

        public int ExteriorFieldIndex
        {
            get
            {
                return exteriorfieldindex;
            }
            set
            {
                exteriorfieldindex = value;
            }
        }
        
        string exteriorfieldname = "";

        public string ExteriorFieldName
        {
            get
            {
                return exteriorfieldname;
            }
            set
            {
                exteriorfieldname = value;
            }
        }

        int fieldindex = 0;

        public int FieldIndex
        {
            get
            {
                return fieldindex;
            }
            set
            {
                fieldindex = value;
            }
        }
        
        string fieldname = "";

        public string FieldName
        {
            get
            {
                return fieldname;
            }
            set
            {
                fieldname = value;
            }
        }
        
        string fieldtype = "";

        public string FieldType
        {
            get
            {
                return fieldtype;
            }
            set
            {
                fieldtype = value;
            }
        }

        /// <summary>
        /// Kept as text, so the operators must parse it as a double and write it back with
        /// ToString; the empty default fails that parse and stays "".
        /// </summary>
        string fieldvalue = "";

        public string FieldValue
        {
            get
            {
                return fieldvalue;
            }
            set
            {
                fieldvalue = value;
            }
        }
    }
}
