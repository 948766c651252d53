// Stand-in for the Revit API (Autodesk.Revit.DB): points, transforms and box geometry (six planar faces with line edges).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static XYZ Zero => new XYZ(0, 0, 0);

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static XYZ operator *(XYZ a, double k) => new XYZ(a.X * k, a.Y * k, a.Z * k);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
    }

    /// <summary>A translation (the stand-in places instances without rotation).</summary>
    public class Transform
    {
        internal Transform(XYZ origin)
        {
            Origin = origin;
        }

        public XYZ Origin { get; }

        public XYZ OfPoint(XYZ point) => point + Origin;

        public XYZ OfVector(XYZ vec) => vec;
    }

    public enum ViewDetailLevel
    {
        Coarse,
        Medium,
        Fine,
    }

    public class Options
    {
        public bool ComputeReferences { get; set; }
        public ViewDetailLevel DetailLevel { get; set; } = ViewDetailLevel.Medium;
    }

    public class Reference
    {
        internal Reference(ElementId elementId, GeometryObject target)
        {
            ElementId = elementId;
            Target = target;
        }

        public ElementId ElementId { get; }

        internal GeometryObject Target { get; }
    }

    public class GeometryObject
    {
        internal GeometryObject()
        {
        }
    }

    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> items;

        internal GeometryElement(params GeometryObject[] items)
        {
            this.items = items.ToList();
        }

        public IEnumerator<GeometryObject> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GeometryInstance : GeometryObject
    {
        private readonly GeometryElement symbolGeometry;

        internal GeometryInstance(GeometryElement symbolGeometry, Transform transform)
        {
            this.symbolGeometry = symbolGeometry;
            Transform = transform;
        }

        public Transform Transform { get; }

        /// <summary>The geometry in the family's own coordinates (box corner at the origin).</summary>
        public GeometryElement GetSymbolGeometry() => symbolGeometry;
    }

    public class Solid : GeometryObject
    {
        internal Solid(IEnumerable<Face> faces)
        {
            Faces = new FaceArray(faces);
        }

        public FaceArray Faces { get; }

        /// <summary>The box from corner min with the given size (ft); null when any size is not positive.</summary>
        internal static Solid Box(Element owner, XYZ min, XYZ size)
        {
            if (size == null || size.X <= 0 || size.Y <= 0 || size.Z <= 0)
                return null;
            double x0 = min.X, y0 = min.Y, z0 = min.Z, x1 = min.X + size.X, y1 = min.Y + size.Y, z1 = min.Z + size.Z;
            Func<double, double, double, XYZ> p = (x, y, z) => new XYZ(x, y, z);
            List<Face> faces = new List<Face>
            {
                new PlanarFace(owner, new XYZ(0, 0, -1), p(x0, y0, z0), p(x0, y1, z0), p(x1, y1, z0), p(x1, y0, z0)),
                new PlanarFace(owner, new XYZ(0, 0, 1), p(x0, y0, z1), p(x1, y0, z1), p(x1, y1, z1), p(x0, y1, z1)),
                new PlanarFace(owner, new XYZ(0, -1, 0), p(x0, y0, z0), p(x1, y0, z0), p(x1, y0, z1), p(x0, y0, z1)),
                new PlanarFace(owner, new XYZ(0, 1, 0), p(x0, y1, z0), p(x0, y1, z1), p(x1, y1, z1), p(x1, y1, z0)),
                new PlanarFace(owner, new XYZ(-1, 0, 0), p(x0, y0, z0), p(x0, y0, z1), p(x0, y1, z1), p(x0, y1, z0)),
                new PlanarFace(owner, new XYZ(1, 0, 0), p(x1, y0, z0), p(x1, y1, z0), p(x1, y1, z1), p(x1, y0, z1)),
            };
            return new Solid(faces);
        }
    }

    public class FaceArray : IEnumerable<Face>
    {
        private readonly List<Face> items;

        internal FaceArray(IEnumerable<Face> items)
        {
            this.items = items.ToList();
        }

        public IEnumerator<Face> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class Face : GeometryObject
    {
        internal Face()
        {
        }

        /// <summary>Area in square feet.</summary>
        public abstract double Area { get; }

        public abstract EdgeArrayArray EdgeLoops { get; }

        public abstract Reference Reference { get; }
    }

    /// <summary>A rectangle given by its four corners in loop order.</summary>
    public class PlanarFace : Face
    {
        private readonly XYZ[] corners;
        private readonly Reference reference;

        internal PlanarFace(Element owner, XYZ normal, params XYZ[] corners)
        {
            this.corners = corners;
            FaceNormal = normal;
            reference = new Reference(owner.Id, this);
        }

        public XYZ FaceNormal { get; }

        public XYZ Origin => corners[0];

        public override double Area
        {
            get
            {
                XYZ a = corners[1] - corners[0], b = corners[3] - corners[0];
                double cx = a.Y * b.Z - a.Z * b.Y, cy = a.Z * b.X - a.X * b.Z, cz = a.X * b.Y - a.Y * b.X;
                return Math.Sqrt(cx * cx + cy * cy + cz * cz);
            }
        }

        public override EdgeArrayArray EdgeLoops
        {
            get
            {
                EdgeArray loop = new EdgeArray();
                for (int i = 0; i < corners.Length; i++)
                    loop.Append(new Edge(Line.CreateBound(corners[i], corners[(i + 1) % corners.Length])));
                EdgeArrayArray loops = new EdgeArrayArray();
                loops.Append(loop);
                return loops;
            }
        }

        public override Reference Reference => reference;
    }

    public class EdgeArrayArray : IEnumerable<EdgeArray>
    {
        private readonly List<EdgeArray> items = new List<EdgeArray>();

        internal void Append(EdgeArray item) => items.Add(item);

        public IEnumerator<EdgeArray> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class EdgeArray : IEnumerable<Edge>
    {
        private readonly List<Edge> items = new List<Edge>();

        internal void Append(Edge item) => items.Add(item);

        public IEnumerator<Edge> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Edge : GeometryObject
    {
        private readonly Curve curve;

        internal Edge(Curve curve)
        {
            this.curve = curve;
        }

        public Curve AsCurve() => curve;
    }

    public abstract class Curve : GeometryObject
    {
        internal Curve()
        {
        }

        public abstract XYZ GetEndPoint(int index);
    }

    public class Line : Curve
    {
        private readonly XYZ start, end;

        private Line(XYZ start, XYZ end)
        {
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// No length check is made, so equal or very close endpoints give a zero-length line here,
        /// unlike Revit, which throws when the curve is too short for its tolerance.
        /// </summary>
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2) => new Line(endpoint1, endpoint2);

        public override XYZ GetEndPoint(int index)
        {
            if (index == 0) return start;
            if (index == 1) return end;
            throw new ArgumentOutOfRangeException(nameof(index));
        }
    }

    public class Plane
    {
        private Plane(XYZ normal, XYZ origin)
        {
            Normal = normal;
            Origin = origin;
        }

        public XYZ Normal { get; }
        public XYZ Origin { get; }

        /// <summary>
        /// The normal is kept exactly as given, with no check or normalizing; Revit's plane has a
        /// unit normal and rejects a zero-length one.
        /// </summary>
        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin) => new Plane(normal, origin);
    }
}
