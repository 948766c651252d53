// Stand-in for the Revit API (Autodesk.Revit.DB): element parameters, family parameters and global parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ParameterType
    {
        Text,
        Number,
    }

    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        PG_TEXT,
        PG_DATA,
        PG_IDENTITY_DATA,
    }

    /// <summary>One stored parameter value: text, a number in internal units (ft, ft², ft³) with an optional display unit, or an element id.</summary>
    internal class ParamData
    {
        internal enum Kind { Text, Number, Id }

        internal string Name;
        internal Kind Type;
        internal string TextValue = "";
        internal double NumberValue;
        internal string Unit;
        internal int IdValue = -1;

        internal static ParamData Text(string name, string value) => new ParamData { Name = name, Type = Kind.Text, TextValue = value ?? "" };
        internal static ParamData Number(string name, double value, string unit) => new ParamData { Name = name, Type = Kind.Number, NumberValue = value, Unit = unit };
        internal static ParamData Id(string name, int value) => new ParamData { Name = name, Type = Kind.Id, IdValue = value };

        internal ParamData Copy() => (ParamData)MemberwiseClone();

        /// <summary>Internal units per display unit.</summary>
        internal static double UnitFactor(string unit)
        {
            switch (unit)
            {
                case "ft": case "ft²": case "ft³": return 1;
                case "m": return 1 / 0.3048;
                case "cm": return 1 / 30.48;
                case "mm": return 1 / 304.8;
                case "m²": return 1 / (0.3048 * 0.3048);
                case "m³": return 1 / (0.3048 * 0.3048 * 0.3048);
                case "cm³": return 1 / (30.48 * 30.48 * 30.48);
                default: throw new FormatException("unknown unit: " + unit);
            }
        }
    }

    public class Definition
    {
        internal Definition(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Parameter
    {
        private readonly Element owner;
        private readonly ParamData data;
        private readonly bool readOnly;

        internal Parameter(Element owner, ParamData data, bool readOnly)
        {
            this.owner = owner;
            this.data = data;
            this.readOnly = readOnly;
        }

        public Definition Definition => new Definition(data.Name);

        /// <summary>The text of a text parameter ("" when empty); null for other kinds, as in Revit.</summary>
        public string AsString() => data.Type == ParamData.Kind.Text ? data.TextValue ?? "" : null;

        /// <summary>A number parameter's value in internal units (ft³ for volumes); 0 for other kinds.</summary>
        public double AsDouble() => data.Type == ParamData.Kind.Number ? data.NumberValue : 0;

        /// <summary>Display text: a number in its display unit, e.g. "15000 cm³".</summary>
        public string AsValueString()
        {
            switch (data.Type)
            {
                case ParamData.Kind.Number:
                    if (string.IsNullOrEmpty(data.Unit))
                        return data.NumberValue.ToString("0.##", CultureInfo.InvariantCulture);
                    return (data.NumberValue / ParamData.UnitFactor(data.Unit)).ToString("0.##", CultureInfo.InvariantCulture) + " " + data.Unit;
                case ParamData.Kind.Id:
                    Element e = owner.doc?.GetElement(new ElementId(data.IdValue));
                    return e != null ? e.Name : data.IdValue.ToString();
                default:
                    return data.TextValue;
            }
        }

        public bool Set(string value)
        {
            // A read-only parameter only makes this return false, unlike Revit, which throws
            // InvalidOperationException; a wrong storage kind gives false in both.
            if (readOnly || data.Type != ParamData.Kind.Text)
                return false;
            data.TextValue = value ?? "";
            return true;
        }

        public bool Set(double value)
        {
            // A read-only parameter gives false here too, where Revit throws.
            if (readOnly || data.Type != ParamData.Kind.Number)
                return false;
            data.NumberValue = value;
            return true;
        }

        public bool Set(ElementId value)
        {
            if (readOnly || data.Type != ParamData.Kind.Id)
                return false;
            data.IdValue = value.IntegerValue;
            return true;
        }
    }

    public class FamilyParameter
    {
        internal FamilyParameter(string name)
        {
            Definition = new Definition(name);
        }

        public Definition Definition { get; }
    }

    public class FamilyParameterSet : IEnumerable<FamilyParameter>
    {
        private readonly List<FamilyParameter> items;

        internal FamilyParameterSet(IEnumerable<FamilyParameter> items)
        {
            this.items = items.ToList();
        }

        public IEnumerator<FamilyParameter> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The parameters of one family. Changes take effect at once on the family, its types and all its
    /// instances in the owner document (no separate load-back is needed, though LoadFamily is accepted).
    /// </summary>
    public class FamilyManager
    {
        private readonly Family family;

        internal FamilyManager(Family family)
        {
            this.family = family;
        }

        /// <summary>A snapshot: the family's own parameters plus every parameter found on its types and instances.</summary>
        public FamilyParameterSet Parameters => new FamilyParameterSet(Names().Select(n => new FamilyParameter(n)));

        public FamilyParameter AddParameter(string parameterName, BuiltInParameterGroup parameterGroup, ParameterType parameterType, bool isInstance)
        {
            if (Names().Contains(parameterName))
                throw new ArgumentException("The parameter name '" + parameterName + "' is already in use.");
            ParamData p = parameterType == ParameterType.Text ? ParamData.Text(parameterName, "") : ParamData.Number(parameterName, 0, null);
            IEnumerable<Element> owners = isInstance ? new Element[] { family }.Concat(family.Instances) : family.Symbols.Cast<Element>();
            foreach (Element e in owners)
                e.parameters.Add(p.Copy());
            return new FamilyParameter(parameterName);
        }

        public void RemoveParameter(FamilyParameter familyParameter)
        {
            string n = familyParameter.Definition.Name;
            if (!Names().Contains(n))
                throw new ArgumentException("The parameter '" + n + "' is not in the family.");
            foreach (Element e in Owners())
                e.parameters.RemoveAll(p => p.Name == n);
        }

        private IEnumerable<Element> Owners() => new Element[] { family }.Concat(family.Symbols).Concat(family.Instances);

        private List<string> Names() => Owners().SelectMany(e => e.parameters).Select(p => p.Name).Distinct().ToList();
    }

    public class ParameterValue
    {
        internal ParameterValue()
        {
        }
    }

    public class StringParameterValue : ParameterValue
    {
        public StringParameterValue()
        {
            Value = "";
        }

        public StringParameterValue(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }

    /// <summary>A text global parameter. In the model file it is a line "global NAME=VALUE".</summary>
    public class GlobalParameter : Element
    {
        internal string value = "";

        internal GlobalParameter() : base("GlobalParameter")
        {
        }

        public static GlobalParameter Create(Document document, string name, ParameterType datatype)
        {
            if (GlobalParametersManager.FindByName(document, name) != ElementId.InvalidElementId)
                throw new ArgumentException("A global parameter named '" + name + "' already exists.");
            GlobalParameter g = new GlobalParameter { name = name };
            document.Add(g);
            return g;
        }

        /// <summary>A copy of the value: change it, then pass it to SetValue.</summary>
        public ParameterValue GetValue() => new StringParameterValue(value);

        public void SetValue(ParameterValue value)
        {
            StringParameterValue s = value as StringParameterValue;
            if (s == null)
                throw new ArgumentException("The stand-in keeps text global parameters only.");
            this.value = s.Value ?? "";
        }

        internal override bool IsModelElement => false;

        internal override GeometryElement BuildGeometry() => new GeometryElement();
    }

    public static class GlobalParametersManager
    {
        /// <summary>The id of the global parameter with that name, or InvalidElementId (-1).</summary>
        public static ElementId FindByName(Document document, string name)
        {
            GlobalParameter g = document.Elements.OfType<GlobalParameter>().FirstOrDefault(x => x.name == name);
            return g != null ? g.Id : ElementId.InvalidElementId;
        }
    }
}
