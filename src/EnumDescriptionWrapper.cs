/*
 * Wraps an enum value so it can be shown by its description text, resolving that text by
 * reflection once on first request and caching it for later calls and for ToString.
 */
#region

using System;
using System.ComponentModel;
using System.Reflection;
using RALRATRO.Core;

#endregion

internal sealed class EnumDescriptionWrapper : IEnumWrapper
{
    private Enum _value;
    private string _description;
    private bool _descriptionLoaded;

    public EnumDescriptionWrapper(Enum input)
    {
        this._value = input;
    }

    public string GetDescription()
    {
        // The separate flag means a resolved value is cached even when it is empty, so reflection
        // runs only once per wrapper.
        if (!this._descriptionLoaded)
        {
            this._description = this.ResolveDescription();
            this._descriptionLoaded = true;
        }
        return this._description;
    }

    public Enum Value
    {
        get
        {
            return this._value;
        }
    }

    private string ResolveDescription()
    {
        if (this._value == null)
            return string.Empty;
        Type type = this._value.GetType();
        FieldInfo field = type.GetField(Enum.GetName(type, this._value));
        
        // A LocalizedDescriptionAttribute on the field wins over a plain DescriptionAttribute; if
        // neither is present, the enum's own name from ToString is returned.
        DescriptionAttribute nested = (LocalizedDescriptionAttribute) Attribute.GetCustomAttribute(field, typeof (LocalizedDescriptionAttribute));
        if (nested != null)
            return nested.Description;
        
        DescriptionAttribute descriptionAttribute = (DescriptionAttribute) Attribute.GetCustomAttribute(field, typeof (DescriptionAttribute));
        if (descriptionAttribute == null)
            return this._value.ToString();
        return descriptionAttribute.Description;
    }

    public override string ToString()
    {
        return GetDescription();
    }
}
