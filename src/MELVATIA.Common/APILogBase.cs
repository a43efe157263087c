/*
 * Public log base class that declares no members.
 */
namespace MELVATIA.Common
{
    public class APILogBase { }
}
