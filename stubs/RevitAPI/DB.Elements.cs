// Stand-in for the Revit API (Autodesk.Revit.DB): ids, elements, views, categories and collectors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>
    {
        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; }

        public static ElementId InvalidElementId => new ElementId(-1);

        public bool Equals(ElementId other) => !(other is null) && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public override string ToString() => IntegerValue.ToString();

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    /// <summary>
    /// This stub has no Insert, so the set is always empty, unlike Revit's ElementSet, which can be
    /// filled.
    /// </summary>
    public class ElementSet : IEnumerable<Element>
    {
        private readonly List<Element> items = new List<Element>();

        public IEnumerator<Element> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Lines = -2000051,
        OST_Rebar = -2009000,
        OST_StructConnections = -2009030,
    }

    /// <summary>
    /// Any element of the model. The stand-in keeps the class name, name, category name, box size
    /// and location point read from the model file, plus its parameters.
    /// </summary>
    public class Element
    {
        internal Document doc;
        internal int id;
        internal string className;
        internal string name = "";
        internal string category;
        internal XYZ box;
        internal XYZ at;
        internal readonly List<ParamData> parameters = new List<ParamData>();
        internal readonly List<KeyValuePair<string, string>> extra = new List<KeyValuePair<string, string>>();

        internal Element(string className)
        {
            this.className = className;
        }

        public ElementId Id => new ElementId(id);

        public virtual string Name => name;

        public virtual Location Location => null;

        /// <summary>The parameter with that name, or null. 体积 is worked out from the box when not given.</summary>
        public Parameter LookupParameter(string name)
        {
            ParamData p = parameters.FirstOrDefault(x => x.Name == name);
            if (p != null)
                return new Parameter(this, p, false);
            XYZ size = BoxSize;
            if (name == "体积" && size != null && size.X > 0 && size.Y > 0 && size.Z > 0)
                return new Parameter(this, ParamData.Number("体积", size.X * size.Y * size.Z, "m³"), true);
            return null;
        }

        /// <summary>The parameters with that name (none or one here).</summary>
        public IList<Parameter> GetParameters(string name)
        {
            Parameter p = LookupParameter(name);
            return p == null ? new List<Parameter>() : new List<Parameter> { p };
        }

        /// <summary>
        /// The options are ignored here; in Revit they choose the view and detail level of the
        /// returned geometry.
        /// </summary>
        public GeometryElement get_Geometry(Options options)
        {
            return BuildGeometry();
        }

        public GeometryObject GetGeometryObjectFromReference(Reference reference)
        {
            if (reference == null || reference.ElementId.IntegerValue != id)
                return null;
            return reference.Target;
        }

        /// <summary>
        /// The view is ignored, so every model element can be hidden here, while Revit decides per
        /// view and element.
        /// </summary>
        public bool CanBeHidden(View view) => IsModelElement;

        public bool IsHidden(View view) => view != null && view.hidden.Contains(id);

        internal virtual bool IsModelElement => true;
        internal virtual string CategoryName => category;
        internal virtual XYZ BoxSize => box;

        internal virtual GeometryElement BuildGeometry()
        {
            Solid solid = Solid.Box(this, at ?? XYZ.Zero, BoxSize);
            return solid == null ? new GeometryElement() : new GeometryElement(solid);
        }

        internal ParamData FindParam(string name) => parameters.FirstOrDefault(x => x.Name == name);

        /// <summary>Reads this class's attributes from a model-file line (Take removes the known ones).</summary>
        internal virtual void ReadAttrs(Attrs a)
        {
            name = a.Take("name") ?? "";
            category = a.Take("category");
            box = Attrs.Point(a.Take("box"));
            at = Attrs.Point(a.Take("at"));
        }

        internal virtual void WriteAttrs(Attrs a)
        {
            if (!string.IsNullOrEmpty(name))
                a.Put("name", name);
            a.Put("category", category);
            a.Put("box", Attrs.Text(box));
            a.Put("at", Attrs.Text(at));
        }
    }

    public class Location
    {
        internal Location()
        {
        }
    }

    public class LocationPoint : Location
    {
        internal LocationPoint(XYZ point)
        {
            Point = point;
        }

        public XYZ Point { get; }
    }

    public class FamilyInstance : Element
    {
        internal FamilySymbol symbol;
        internal string familyName, typeName;

        internal FamilyInstance() : base("FamilyInstance")
        {
        }

        public FamilySymbol Symbol => symbol;

        public override string Name => symbol != null ? symbol.Name : typeName ?? "";

        public override Location Location => new LocationPoint(at ?? XYZ.Zero);

        internal override string CategoryName => category ?? symbol?.family?.category;
        internal override XYZ BoxSize => box ?? symbol?.box;

        /// <summary>Family instances give a GeometryInstance: the box at the family origin, moved to the location point.</summary>
        internal override GeometryElement BuildGeometry()
        {
            Solid solid = Solid.Box(this, XYZ.Zero, BoxSize);
            if (solid == null)
                return new GeometryElement();
            return new GeometryElement(new GeometryInstance(new GeometryElement(solid), new Transform(at ?? XYZ.Zero)));
        }

        internal override void ReadAttrs(Attrs a)
        {
            base.ReadAttrs(a);
            familyName = a.Take("family");
            typeName = a.Take("type");
        }

        internal override void WriteAttrs(Attrs a)
        {
            a.Put("family", symbol?.family?.name ?? familyName);
            a.Put("type", symbol?.name ?? typeName);
            a.Put("category", category);
            a.Put("box", Attrs.Text(box));
            a.Put("at", Attrs.Text(at));
        }
    }

    public class Family : Element
    {
        internal bool editable = true;

        internal Family() : base("Family")
        {
        }

        public bool IsEditable => editable;

        public ISet<ElementId> GetFamilySymbolIds()
        {
            return new HashSet<ElementId>(Symbols.Select(s => s.Id));
        }

        internal override bool IsModelElement => false;
        internal override string CategoryName => null;

        internal IEnumerable<FamilySymbol> Symbols => doc.Elements.OfType<FamilySymbol>().Where(s => s.family == this);
        internal IEnumerable<FamilyInstance> Instances => doc.Elements.OfType<FamilyInstance>().Where(i => i.symbol != null && i.symbol.family == this);

        internal override void ReadAttrs(Attrs a)
        {
            base.ReadAttrs(a);
            editable = a.Take("editable") != "false";
        }

        internal override void WriteAttrs(Attrs a)
        {
            a.Put("name", name);
            a.Put("category", category);
            if (!editable)
                a.Put("editable", "false");
        }
    }

    public class FamilySymbol : Element
    {
        internal Family family;
        internal string familyName;
        internal bool active = true;

        internal FamilySymbol() : base("FamilySymbol")
        {
        }

        public Family Family => family;

        public bool IsActive => active;

        /// <summary>
        /// Revit needs an open transaction for Activate; this stub just sets the flag.
        /// </summary>
        public void Activate()
        {
            active = true;
        }

        /// <summary>A blank white bitmap of the asked size.</summary>
        public Bitmap GetPreviewImage(Size size)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(System.Drawing.Color.White);
            return bitmap;
        }

        internal override bool IsModelElement => false;
        internal override string CategoryName => category ?? family?.category;

        internal override GeometryElement BuildGeometry() => new GeometryElement();

        internal override void ReadAttrs(Attrs a)
        {
            base.ReadAttrs(a);
            familyName = a.Take("family");
            active = a.Take("active") != "false";
        }

        internal override void WriteAttrs(Attrs a)
        {
            a.Put("family", family?.name ?? familyName);
            a.Put("name", name);
            a.Put("box", Attrs.Text(box));
            if (!active)
                a.Put("active", "false");
        }
    }

    public class View : Element
    {
        internal readonly HashSet<int> hidden = new HashSet<int>();
        internal readonly Dictionary<int, OverrideGraphicSettings> overrides = new Dictionary<int, OverrideGraphicSettings>();
        internal bool markedActive;

        internal View() : base("View")
        {
        }

        /// <summary>Hides the elements that can be hidden; other ids are passed over.</summary>
        public void HideElements(ICollection<ElementId> elementIds)
        {
            foreach (ElementId eid in elementIds)
            {
                Element e = doc.GetElement(eid);
                if (e != null && e.CanBeHidden(this))
                    hidden.Add(eid.IntegerValue);
            }
        }

        public void UnhideElements(ICollection<ElementId> elementIds)
        {
            foreach (ElementId eid in elementIds)
                hidden.Remove(eid.IntegerValue);
        }

        public OverrideGraphicSettings GetElementOverrides(ElementId elementId)
        {
            OverrideGraphicSettings o;
            return overrides.TryGetValue(elementId.IntegerValue, out o) ? o.Copy() : new OverrideGraphicSettings();
        }

        public void SetElementOverrides(ElementId elementId, OverrideGraphicSettings overrideGraphicSettings)
        {
            overrides[elementId.IntegerValue] = overrideGraphicSettings.Copy();
        }

        internal override bool IsModelElement => false;

        internal override GeometryElement BuildGeometry() => new GeometryElement();

        internal override void ReadAttrs(Attrs a)
        {
            name = a.Take("name") ?? "";
            markedActive = a.Take("active") == "true";
            string h = a.Take("hidden");
            if (!string.IsNullOrEmpty(h))
                foreach (string s in h.Split(','))
                    hidden.Add(int.Parse(s));
        }

        internal override void WriteAttrs(Attrs a)
        {
            a.Put("name", name);
            if (doc.ActiveView == this)
                a.Put("active", "true");
            List<int> ids = hidden.Where(i => doc.GetElement(new ElementId(i)) != null).OrderBy(i => i).ToList();
            if (ids.Count > 0)
                a.Put("hidden", string.Join(",", ids));
        }
    }

    /// <summary>
    /// This stub keeps only the projection line colour; Revit's class also carries line weights,
    /// patterns, transparency and more.
    /// </summary>
    public class OverrideGraphicSettings
    {
        public OverrideGraphicSettings()
        {
        }

        public Color ProjectionLineColor { get; private set; }

        public OverrideGraphicSettings SetProjectionLineColor(Color color)
        {
            ProjectionLineColor = color;
            return this;
        }

        internal OverrideGraphicSettings Copy() => new OverrideGraphicSettings { ProjectionLineColor = ProjectionLineColor };
    }

    public class Color
    {
        public Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
    }

    public class GraphicsStyle : Element
    {
        internal Category styleCategory;
        private string parentName;
        private string color;

        internal GraphicsStyle() : base("GraphicsStyle")
        {
        }

        public Category GraphicsStyleCategory => styleCategory;

        internal override bool IsModelElement => false;

        internal override GeometryElement BuildGeometry() => new GeometryElement();

        /// <summary>Puts the subcategory this style stands for under its parent category (after loading).</summary>
        internal void Attach()
        {
            Category parent = doc.Settings.Categories.ByName(parentName ?? "线");
            styleCategory = parent.SubCategories.Find(name) ?? parent.SubCategories.Add(new Category(name, parent));
            Color c = Attrs.ColorOf(color);
            if (c != null)
                styleCategory.LineColor = c;
        }

        internal override void ReadAttrs(Attrs a)
        {
            name = a.Take("name") ?? "";
            parentName = a.Take("category");
            color = a.Take("color");
        }

        internal override void WriteAttrs(Attrs a)
        {
            a.Put("name", name);
            a.Put("category", styleCategory?.parent?.Name ?? parentName);
            Color c = styleCategory?.LineColor;
            if (c != null)
                a.Put("color", c.Red + "," + c.Green + "," + c.Blue);
        }
    }

    public class ModelCurve : Element
    {
        internal Line curve;

        internal ModelCurve() : base("ModelCurve")
        {
            name = "模型线";
            category = "线";
        }

        internal override GeometryElement BuildGeometry() => curve == null ? new GeometryElement() : new GeometryElement(curve);

        internal override void ReadAttrs(Attrs a)
        {
            base.ReadAttrs(a);
            if (string.IsNullOrEmpty(name))
                name = "模型线";
            XYZ to = Attrs.Point(a.Take("to"));
            if (at != null && to != null)
                curve = Line.CreateBound(at, to);
        }

        internal override void WriteAttrs(Attrs a)
        {
            a.Put("name", name);
            a.Put("category", category);
            if (curve != null)
            {
                a.Put("at", Attrs.Text(curve.GetEndPoint(0)));
                a.Put("to", Attrs.Text(curve.GetEndPoint(1)));
            }
        }
    }

    public class SketchPlane : Element
    {
        internal Plane plane;

        internal SketchPlane() : base("SketchPlane")
        {
        }

        public static SketchPlane Create(Document document, Plane plane)
        {
            SketchPlane sp = new SketchPlane { plane = plane };
            document.Add(sp);
            return sp;
        }

        internal override bool IsModelElement => false;
    }

    /// <summary>Categories by name. Element categories in the model file are plain names (结构框架, 结构钢筋 …).</summary>
    public class Category
    {
        internal readonly Category parent;

        internal Category(string name, Category parent)
        {
            Name = name;
            this.parent = parent;
        }

        public string Name { get; }

        public CategoryNameMap SubCategories { get; } = new CategoryNameMap();

        public Color LineColor { get; set; }
    }

    public class CategoryNameMap : IEnumerable<Category>
    {
        private readonly List<Category> items = new List<Category>();

        public bool Contains(string key) => Find(key) != null;

        internal Category Find(string key) => items.FirstOrDefault(c => c.Name == key);

        internal Category Add(Category c)
        {
            items.Add(c);
            return c;
        }

        public IEnumerator<Category> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Categories : CategoryNameMap
    {
        private readonly Document doc;

        internal Categories(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>Chinese UI names of the built-in categories the code uses; model files may use either spelling.</summary>
        internal static string NameOf(BuiltInCategory c)
        {
            switch (c)
            {
                case BuiltInCategory.OST_Lines: return "线";
                case BuiltInCategory.OST_Rebar: return "结构钢筋";
                case BuiltInCategory.OST_StructConnections: return "结构连接";
                default: return c.ToString();
            }
        }

        public Category get_Item(BuiltInCategory category) => ByName(NameOf(category));

        public Category NewSubcategory(Category parentCategory, string name)
        {
            if (parentCategory.SubCategories.Contains(name))
                throw new ArgumentException("The name '" + name + "' is already in use.");
            Category sub = parentCategory.SubCategories.Add(new Category(name, parentCategory));
            doc.Add(new GraphicsStyle { name = name, styleCategory = sub });
            return sub;
        }

        internal Category ByName(string name) => Find(name) ?? Add(new Category(name, null));
    }

    public class Settings
    {
        internal Settings(Document doc)
        {
            Categories = new Categories(doc);
        }

        public Categories Categories { get; }
    }

    public abstract class ElementFilter
    {
        internal abstract bool Passes(Element e);
    }

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly BuiltInCategory category;

        public ElementCategoryFilter(BuiltInCategory category)
        {
            this.category = category;
        }

        internal override bool Passes(Element e)
        {
            string c = e.CategoryName;
            return c != null && (c == Categories.NameOf(category) || c == category.ToString());
        }
    }

    /// <summary>Whole-document collector. OfClass and WherePasses narrow this collector itself and return it.</summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document doc;
        private readonly List<Func<Element, bool>> tests = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document)
        {
            doc = document;
        }

        public FilteredElementCollector OfClass(Type type)
        {
            tests.Add(e => type.IsInstanceOfType(e));
            return this;
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            tests.Add(filter.Passes);
            return this;
        }

        public IList<Element> ToElements() => this.ToList();

        public ICollection<ElementId> ToElementIds() => this.Select(e => e.Id).ToList();

        /// <summary>
        /// Revit throws when a collector with no filter applied is iterated; this stub then yields
        /// every element of the document.
        /// </summary>
        public IEnumerator<Element> GetEnumerator() => doc.Elements.Where(e => tests.All(t => t(e))).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
