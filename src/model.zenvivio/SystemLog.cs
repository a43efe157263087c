/*
 * Places the shared system log record shape in this model's namespace as an empty subclass.
 */
namespace MELVATIA.Model.ZENVIVIO
{
    public class SystemLog : MELVATIA.Common.SystemLogBase { }
}
