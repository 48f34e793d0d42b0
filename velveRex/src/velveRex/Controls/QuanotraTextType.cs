/*
 * Enumerates four value kinds; nothing shown here parses or validates text against them.
 */
using System.Windows.Forms;

namespace velveRex.Controls
{
    public enum QuanotraTextType
    {
        attText,            //文本
        attInt,             //整数
        attDouble,          //浮点数
        attAsc,              //utf8
    }

}
