/*
 * Places the shared API log record shape in this model's namespace as an empty subclass.
 */
namespace MELVATIA.Model.ZENVIVIO
{
    public class APILog : MELVATIA.Common.APILogBase { }
}
