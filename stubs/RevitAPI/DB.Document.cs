// Stand-in for the Revit API (Autodesk.Revit.DB and Autodesk.Revit.Creation): the document, kept in memory and read from / saved to a plain text model file.
//
// MODEL FILE FORMAT (UTF-8 text, one item a line; blank lines and lines starting with '#' are skipped)
//
//   global NAME=VALUE                      a text global parameter (the value is the rest of the line)
//   element ID CLASS key=value ...         an element with an integer id; CLASS is FamilyInstance, Family,
//                                          FamilySymbol, View, GraphicsStyle, ModelCurve, SketchPlane, or any
//                                          other word (a plain Element, e.g. Rebar)
//     param NAME=TEXT                      indented lines under an element: a text parameter,
//     number NAME=VALUE [UNIT]             a number (UNIT: ft ft² ft³ m cm mm m² m³ cm³; without a unit VALUE is
//                                          in Revit's internal feet units; AsDouble gives feet, AsValueString the unit),
//     id NAME=ID                           or an element-id parameter (e.g. 线样式 of a model line).
//
// Attributes (values without spaces, or in double quotes; points and sizes are x,y,z in feet):
//   any class       name=  category= (a category name such as 结构框架, 结构钢筋, 结构连接; OST_ names work too)
//                   box=sx,sy,sz (size; the solid spans from at to at+box; any size 0 gives no solid)  at=x,y,z
//   FamilyInstance  family= type=  (category/box default to the family's/type's; its Name is the type name;
//                   a family or type not declared is created, with the next free id)
//   Family          name= category= editable=false ; its param/number/id lines are the family's instance
//                   parameters, which every instance of it gets (with that default) when missing; a text
//                   parameter given on some instances of a family is given (empty) to the others too
//   FamilySymbol    family= name= box= active=false
//   View            name= active=true (the active view; default: the first view, or a new "三维视图")
//                   hidden=ID,ID,... (elements hidden in this view)
//   GraphicsStyle   name= category= (the parent category, e.g. 线) color=r,g,b : a line-style subcategory
//   ModelCurve      at=x,y,z to=x,y,z (a straight model line)
// A CR/LF inside a value is written as the two characters \n.  Save() writes the model back in this format
// (globals first, then elements by id); a family document's SaveAs writes its family (the Family and its
// FamilySymbols) in the same format, which LoadFamily reads back (any other file content gives a family
// with one type, both named by the file).
//
// Example:
//   global 建筑=1,土建工程,,
//   element 1 View name=三维视图 active=true
//   element 101 FamilyInstance family=混凝土梁 type=300x600 category=结构框架 box=10,1,2 at=0,0,0
//     param 名称=梁1
//     number 估计的钢筋体积=15000 cm³
//   element 102 Rebar category=结构钢筋 box=10,0.1,0.1 at=0,0,0
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.Revit.DB
{
    public class SaveAsOptions
    {
        public bool OverwriteExistingFile { get; set; }
        public int MaximumBackups { get; set; }
    }

    public class Document
    {
        private readonly SortedDictionary<int, Element> elements = new SortedDictionary<int, Element>();
        private int nextId = 1;
        private Family ownerFamily;
        private Document ownerDocument;

        private Document(string path)
        {
            // Revit runs on Windows: the model's path uses backslashes (file access maps them back).
            PathName = (path ?? "").Replace('/', '\\');
            Settings = new Settings(this);
            Create = new Autodesk.Revit.Creation.Document(this);
        }

        /// <summary>Stand-in only: opens a model file (see the format at the top of this file).</summary>
        public static Document Open(string path)
        {
            Document d = new Document(path);
            d.Read(File.ReadAllLines(Attrs.NativePath(path), Encoding.UTF8));
            return d;
        }

        public string PathName { get; private set; }

        public Autodesk.Revit.Creation.Document Create { get; }

        public Settings Settings { get; }

        public View ActiveView { get; internal set; }

        /// <summary>Only a family document (from EditFamily) has one.</summary>
        public FamilyManager FamilyManager => ownerFamily == null ? null : new FamilyManager(ownerFamily);

        public Element GetElement(ElementId id)
        {
            Element e;
            return id != null && elements.TryGetValue(id.IntegerValue, out e) ? e : null;
        }

        /// <summary>Deletes the element; a family takes its types and instances with it, a type its instances.</summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            Element e = GetElement(elementId);
            if (e == null)
                throw new ArgumentException("No element with id " + elementId + " in the document.");
            List<Element> gone = new List<Element> { e };
            Family f = e as Family;
            if (f != null)
                gone.AddRange(f.Symbols.Cast<Element>().Concat(f.Instances).ToList());
            FamilySymbol s = e as FamilySymbol;
            if (s != null)
                gone.AddRange(Elements.OfType<FamilyInstance>().Where(i => i.symbol == s).ToList());
            foreach (Element g in gone)
                elements.Remove(g.id);
            return gone.Select(g => g.Id).ToList();
        }

        /// <summary>A family document whose FamilyManager edits the family in this document directly.</summary>
        public Document EditFamily(Family loadedFamily)
        {
            if (loadedFamily == null || loadedFamily.doc != this)
                throw new ArgumentException("The family is not in this document.");
            if (!loadedFamily.IsEditable)
                throw new ArgumentException("The family '" + loadedFamily.Name + "' is not editable.");
            return new Document("") { ownerFamily = loadedFamily, ownerDocument = this };
        }

        /// <summary>
        /// Loads a family file as a family named by the file (without extension), its types inactive.
        /// False (and null) when the file is missing or a family of that name is already loaded.
        /// </summary>
        public bool LoadFamily(string filename, out Family family)
        {
            family = null;
            string name = Attrs.FileStem(filename);
            if (!File.Exists(Attrs.NativePath(filename)) || Elements.OfType<Family>().Any(x => x.name == name))
                return false;
            Family source = null;
            try
            {
                source = Open(filename).Elements.OfType<Family>().FirstOrDefault();
            }
            catch (Exception)
            {
                // not a stand-in family file: a plain family with one type
            }
            Family f = new Family { name = name, category = source?.category, editable = source?.editable ?? true };
            Add(f);
            if (source != null)
                f.parameters.AddRange(source.parameters.Select(p => p.Copy()));
            List<FamilySymbol> types = source?.Symbols.ToList() ?? new List<FamilySymbol>();
            if (types.Count == 0)
                Add(new FamilySymbol { name = name, family = f, active = false });
            foreach (FamilySymbol t in types)
            {
                FamilySymbol s = new FamilySymbol { name = t.name, box = t.box, category = t.category, family = f, active = false };
                s.parameters.AddRange(t.parameters.Select(p => p.Copy()));
                Add(s);
            }
            family = f;
            return true;
        }

        /// <summary>On a family document: the edited family (its changes are already in the owner document).</summary>
        public Family LoadFamily(Document targetDocument)
        {
            if (ownerFamily == null)
                throw new InvalidOperationException("This is not a family document.");
            if (targetDocument != ownerDocument)
                throw new NotSupportedException("The stand-in loads a family document back only into the document it came from.");
            return ownerFamily;
        }

        public void Regenerate()
        {
        }

        public void Save()
        {
            if (string.IsNullOrEmpty(PathName))
                throw new InvalidOperationException("The document has no file to save to.");
            File.WriteAllText(Attrs.NativePath(PathName), ownerFamily != null ? FamilyText() : ModelText(), new UTF8Encoding(false));
        }

        public void SaveAs(string filepath, SaveAsOptions options)
        {
            string native = Attrs.NativePath(filepath);
            if (File.Exists(native) && (options == null || !options.OverwriteExistingFile))
                throw new InvalidOperationException("The file '" + filepath + "' already exists.");
            File.WriteAllText(native, ownerFamily != null ? FamilyText() : ModelText(), new UTF8Encoding(false));
            PathName = filepath.Replace('/', '\\');
        }

        public bool Close(bool saveModified)
        {
            if (saveModified && !string.IsNullOrEmpty(PathName))
                Save();
            return true;
        }

        internal IEnumerable<Element> Elements => elements.Values;

        internal void Add(Element e)
        {
            e.doc = this;
            e.id = nextId++;
            elements[e.id] = e;
        }

        // ---- reading ----

        private void Read(string[] lines)
        {
            Element current = null;
            List<Element> read = new List<Element>();
            List<KeyValuePair<string, string>> globals = new List<KeyValuePair<string, string>>();
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n];
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#"))
                    continue;
                string where = PathName + ":" + (n + 1) + ": ";
                int sp = trimmed.IndexOf(' ');
                string keyword = sp < 0 ? trimmed : trimmed.Substring(0, sp);
                string rest = sp < 0 ? "" : trimmed.Substring(sp + 1);
                if (char.IsWhiteSpace(line[0]))
                {
                    if (current == null)
                        throw new FormatException(where + "a parameter line before any element");
                    current.parameters.Add(ReadParam(keyword, line.TrimStart().Substring(keyword.Length).TrimStart(' '), where));
                }
                else if (keyword == "global")
                {
                    int eq = rest.IndexOf('=');
                    if (eq <= 0)
                        throw new FormatException(where + "expected global NAME=VALUE");
                    globals.Add(new KeyValuePair<string, string>(rest.Substring(0, eq), Attrs.Unescape(rest.Substring(eq + 1))));
                    current = null;
                }
                else if (keyword == "element")
                {
                    List<string> tokens = Attrs.Tokenize(trimmed);
                    int id;
                    if (tokens.Count < 3 || !int.TryParse(tokens[1], out id))
                        throw new FormatException(where + "expected element ID CLASS key=value ...");
                    if (elements.ContainsKey(id))
                        throw new FormatException(where + "duplicate element id " + id);
                    current = NewElement(tokens[2]);
                    current.doc = this;
                    current.id = id;
                    Attrs a = new Attrs(tokens.Skip(3), where);
                    current.ReadAttrs(a);
                    current.extra.AddRange(a.Rest);
                    elements[id] = current;
                    read.Add(current);
                }
                else
                    throw new FormatException(where + "unknown line '" + keyword + "'");
            }
            nextId = elements.Count == 0 ? 1 : elements.Keys.Max() + 1;
            Resolve(read);
            foreach (KeyValuePair<string, string> g in globals)
                Add(new GlobalParameter { name = g.Key, value = g.Value });
        }

        private static ParamData ReadParam(string keyword, string text, string where)
        {
            int eq = text.IndexOf('=');
            if (eq <= 0)
                throw new FormatException(where + "expected " + keyword + " NAME=VALUE");
            string name = text.Substring(0, eq), value = text.Substring(eq + 1);
            switch (keyword)
            {
                case "param":
                    return ParamData.Text(name, Attrs.Unescape(value));
                case "number":
                    string[] parts = value.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    string unit = parts.Length > 1 ? parts[1].Trim() : null;
                    double v = double.Parse(parts[0], CultureInfo.InvariantCulture);
                    return ParamData.Number(name, unit == null ? v : v * ParamData.UnitFactor(unit), unit);
                case "id":
                    return ParamData.Id(name, int.Parse(value.Trim()));
                default:
                    throw new FormatException(where + "unknown parameter line '" + keyword + "'");
            }
        }

        private static Element NewElement(string className)
        {
            switch (className)
            {
                case "FamilyInstance": return new FamilyInstance();
                case "Family": return new Family();
                case "FamilySymbol": return new FamilySymbol();
                case "View": return new View();
                case "GraphicsStyle": return new GraphicsStyle();
                case "ModelCurve": return new ModelCurve();
                case "SketchPlane": return new SketchPlane();
                default: return new Element(className);
            }
        }

        /// <summary>Links types to families and instances to types (making the missing ones), then styles and the active view.</summary>
        private void Resolve(List<Element> read)
        {
            foreach (FamilySymbol s in read.OfType<FamilySymbol>())
                s.family = FamilyNamed(s.familyName ?? s.name, s.category);
            foreach (FamilyInstance i in read.OfType<FamilyInstance>())
            {
                Family f = FamilyNamed(i.familyName ?? i.typeName ?? "族", i.category);
                string type = i.typeName ?? f.name;
                FamilySymbol s = f.Symbols.FirstOrDefault(x => x.name == type);
                if (s == null)
                {
                    s = new FamilySymbol { name = type, family = f, box = i.box };
                    Add(s);
                }
                i.symbol = s;
            }
            // A family's text parameters are on all its instances: those found on only some instances
            // become family parameters (empty), and every instance gets the ones it lacks.
            foreach (Family f in Elements.OfType<Family>().ToList())
            {
                List<FamilyInstance> instances = f.Instances.ToList();
                foreach (ParamData p in instances.SelectMany(i => i.parameters).Where(p => p.Type == ParamData.Kind.Text).ToList())
                    if (f.FindParam(p.Name) == null)
                        f.parameters.Add(ParamData.Text(p.Name, ""));
                foreach (FamilyInstance i in instances)
                    foreach (ParamData p in f.parameters)
                        if (i.FindParam(p.Name) == null)
                            i.parameters.Add(p.Copy());
            }
            foreach (GraphicsStyle g in read.OfType<GraphicsStyle>())
                g.Attach();
            List<View> views = read.OfType<View>().ToList();
            ActiveView = views.FirstOrDefault(v => v.markedActive) ?? views.FirstOrDefault();
            if (ActiveView == null)
            {
                ActiveView = new View { name = "三维视图" };
                Add(ActiveView);
            }
        }

        private Family FamilyNamed(string name, string category)
        {
            Family f = Elements.OfType<Family>().FirstOrDefault(x => x.name == name);
            if (f == null)
            {
                f = new Family { name = name, category = category };
                Add(f);
            }
            return f;
        }

        // ---- writing ----

        private string ModelText()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("# Revit stand-in model file (format: stubs/RevitAPI/DB.Document.cs)");
            foreach (GlobalParameter g in Elements.OfType<GlobalParameter>())
                sb.AppendLine("global " + g.name + "=" + Attrs.Escape(g.value));
            foreach (Element e in Elements.Where(x => !(x is GlobalParameter)))
                WriteElement(sb, e.id, e, e.parameters);
            return sb.ToString();
        }

        /// <summary>The edited family and its types; text parameters found only on instances are listed empty.</summary>
        private string FamilyText()
        {
            Family f = ownerFamily;
            List<ParamData> ps = f.parameters.Select(p => p.Copy()).ToList();
            foreach (ParamData p in f.Instances.SelectMany(i => i.parameters).Where(p => p.Type == ParamData.Kind.Text))
                if (!ps.Any(x => x.Name == p.Name))
                    ps.Add(ParamData.Text(p.Name, ""));
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("# Revit stand-in family file (format: stubs/RevitAPI/DB.Document.cs)");
            WriteElement(sb, 1, f, ps);
            int id = 2;
            foreach (FamilySymbol s in f.Symbols)
                WriteElement(sb, id++, s, s.parameters);
            return sb.ToString();
        }

        private static void WriteElement(StringBuilder sb, int id, Element e, IEnumerable<ParamData> ps)
        {
            Attrs a = new Attrs();
            e.WriteAttrs(a);
            a.Rest.AddRange(e.extra);
            sb.AppendLine("element " + id + " " + e.className + a.Line());
            foreach (ParamData p in ps)
            {
                switch (p.Type)
                {
                    case ParamData.Kind.Text:
                        sb.AppendLine("  param " + p.Name + "=" + Attrs.Escape(p.TextValue));
                        break;
                    case ParamData.Kind.Number:
                        string v = p.Unit == null
                            ? p.NumberValue.ToString("R", CultureInfo.InvariantCulture)
                            : (p.NumberValue / ParamData.UnitFactor(p.Unit)).ToString("G15", CultureInfo.InvariantCulture) + " " + p.Unit;
                        sb.AppendLine("  number " + p.Name + "=" + v);
                        break;
                    default:
                        sb.AppendLine("  id " + p.Name + "=" + p.IdValue);
                        break;
                }
            }
        }
    }

    /// <summary>The key=value attributes of one element line, and small text helpers of the model file.</summary>
    internal class Attrs
    {
        internal readonly List<KeyValuePair<string, string>> Rest = new List<KeyValuePair<string, string>>();

        internal Attrs()
        {
        }

        internal Attrs(IEnumerable<string> tokens, string where)
        {
            foreach (string t in tokens)
            {
                int eq = t.IndexOf('=');
                if (eq <= 0)
                    throw new FormatException(where + "expected key=value, got '" + t + "'");
                Rest.Add(new KeyValuePair<string, string>(t.Substring(0, eq), t.Substring(eq + 1)));
            }
        }

        internal string Take(string key)
        {
            int i = Rest.FindIndex(kv => kv.Key == key);
            if (i < 0)
                return null;
            string v = Rest[i].Value;
            Rest.RemoveAt(i);
            return v;
        }

        internal void Put(string key, string value)
        {
            if (value != null)
                Rest.Add(new KeyValuePair<string, string>(key, value));
        }

        internal string Line()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in Rest)
            {
                string v = kv.Value.Any(char.IsWhiteSpace) ? "\"" + kv.Value + "\"" : kv.Value;
                sb.Append(" " + kv.Key + "=" + v);
            }
            return sb.ToString();
        }

        /// <summary>Splits on white space; double quotes group a value with spaces (the quotes are dropped).</summary>
        internal static List<string> Tokenize(string line)
        {
            List<string> tokens = new List<string>();
            StringBuilder cur = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    any = true;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any)
                        tokens.Add(cur.ToString());
                    cur.Clear();
                    any = false;
                }
                else
                {
                    cur.Append(c);
                    any = true;
                }
            }
            if (any)
                tokens.Add(cur.ToString());
            return tokens;
        }

        internal static XYZ Point(string s)
        {
            if (string.IsNullOrEmpty(s))
                return null;
            double[] v = s.Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            if (v.Length != 3)
                throw new FormatException("expected x,y,z, got '" + s + "'");
            return new XYZ(v[0], v[1], v[2]);
        }

        internal static string Text(XYZ p)
        {
            if (p == null)
                return null;
            return string.Join(",", new[] { p.X, p.Y, p.Z }.Select(d => d.ToString("R", CultureInfo.InvariantCulture)));
        }

        internal static Color ColorOf(string s)
        {
            if (string.IsNullOrEmpty(s))
                return null;
            byte[] v = s.Split(',').Select(byte.Parse).ToArray();
            return new Color(v[0], v[1], v[2]);
        }

        internal static string Escape(string s) => (s ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\\n");

        internal static string Unescape(string s) => s.Replace("\\n", "\n");

        /// <summary>The code writes Windows paths ("a\\b"); on Mono they are turned into "a/b".</summary>
        internal static string NativePath(string path) => Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', '/');

        internal static string FileStem(string path)
        {
            string file = path.Split('\\', '/').Last();
            int dot = file.LastIndexOf('.');
            return dot > 0 ? file.Substring(0, dot) : file;
        }
    }
}

namespace Autodesk.Revit.Creation
{
    public class ItemFactoryBase
    {
        internal readonly Autodesk.Revit.DB.Document doc;

        internal ItemFactoryBase(Autodesk.Revit.DB.Document doc)
        {
            this.doc = doc;
        }

        /// <summary>Adds a model line (only straight lines) with an element-id parameter 线样式.</summary>
        public Autodesk.Revit.DB.ModelCurve NewModelCurve(Autodesk.Revit.DB.Curve geometryCurve, Autodesk.Revit.DB.SketchPlane sketchPlane)
        {
            Autodesk.Revit.DB.Line line = geometryCurve as Autodesk.Revit.DB.Line;
            if (line == null)
                throw new NotSupportedException("The stand-in draws straight model lines only.");
            Autodesk.Revit.DB.ModelCurve mc = new Autodesk.Revit.DB.ModelCurve { curve = line };
            mc.parameters.Add(Autodesk.Revit.DB.ParamData.Id("线样式", -1));
            doc.Add(mc);
            return mc;
        }
    }

    public class Document : ItemFactoryBase
    {
        internal Document(Autodesk.Revit.DB.Document doc) : base(doc)
        {
        }

        /// <summary>Places an instance of an active type at the point, with the family's instance parameters.</summary>
        public Autodesk.Revit.DB.FamilyInstance NewFamilyInstance(Autodesk.Revit.DB.XYZ location, Autodesk.Revit.DB.FamilySymbol symbol, Autodesk.Revit.DB.Structure.StructuralType structuralType)
        {
            if (!symbol.IsActive)
                throw new ArgumentException("The family type '" + symbol.Name + "' is not active.");
            Autodesk.Revit.DB.FamilyInstance fi = new Autodesk.Revit.DB.FamilyInstance { symbol = symbol, at = location };
            fi.parameters.AddRange(symbol.family.parameters.Select(p => p.Copy()));
            doc.Add(fi);
            return fi;
        }
    }
}
