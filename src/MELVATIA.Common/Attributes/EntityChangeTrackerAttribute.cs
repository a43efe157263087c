/*
 * Class-level attribute that tags a class with an `EntityChangeTrackerObjectTypeEnum` value, which
 * is kept in a read-only property.
 */
using System;
using MELVATIA.Common.Enums;

namespace MELVATIA.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EntityChangeTrackerAttribute : Attribute
    {
        public EntityChangeTrackerAttribute(EntityChangeTrackerObjectTypeEnum objectType)
        {
            ObjectType = objectType;
        }

        public EntityChangeTrackerObjectTypeEnum ObjectType { get; }
    }
}
