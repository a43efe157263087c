/*
 * Class-level attribute that records which `LogTypeEnum` value applies to a class.
 */
using System;
using MELVATIA.Common.Enums;

namespace MELVATIA.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AuditLogAttribute : Attribute
    {
        public AuditLogAttribute(LogTypeEnum logType)
        {
            LogType = logType;
        }

        public LogTypeEnum LogType { get; }
    }
}
