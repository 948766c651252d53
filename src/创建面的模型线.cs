/*
 * Collects the planar faces of a preset element, and draws the straight edges of a picked planar
 * face as red model lines. Execute reads the static ele, which must be assigned before the command
 * runs, and refills listFace from both direct solids and family symbol geometry. FaceNewModelLine
 * works on its own from a face reference. It finds the element's instance transform and creates
 * one model curve per straight edge on a sketch plane through the face, recording each in
 * listMline. It then gives each curve a line style from a subcategory of Lines named after the
 * curve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using System.IO;
using System.Data.OleDb;


namespace 造价
{
    [TransactionAttribute(TransactionMode.Manual)]
    public class 创建面的模型线 : IExternalCommand
    {
        /// <summary>
        /// Element whose faces Execute gathers; it is read without a null check, so it has to be
        /// set before Execute runs.
        /// </summary>
        public static Element ele = null;
        /// <summary>
        /// Filled by Execute and cleared at the start of each run, so faces from earlier elements
        /// do not pile up.
        /// </summary>
        public static List<Face> listFace = new List<Face>();
        public static int f = 0;
        public static List<ModelCurve> listMline = new List<ModelCurve>();//创建的模型线集合
        #region IExternalCommand Members
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            Document doc = uidoc.Document;
            Options op = new Options();
            // ComputeReferences makes the returned faces carry references, and Fine asks for the
            // most detailed geometry.
            op.ComputeReferences = true;
            op.DetailLevel = ViewDetailLevel.Fine;
            GeometryElement ge = ele.get_Geometry(op);
            listFace.Clear();
            #region 获得此构件的所有面
            foreach (GeometryObject gobj in ge)
            {
                if (gobj is GeometryInstance)//对象类型为几何实例
                {
                    GeometryInstance gInstance = gobj as GeometryInstance;
                    // Symbol geometry is in the family's own coordinates, so these faces are not
                    // moved to the instance's placement.
                    GeometryElement gElement = gInstance.GetSymbolGeometry();//获得几何实例里面的几何元素
                    foreach (GeometryObject obj in gElement)
                    {
                        if (obj is Solid)
                        {
                            Solid so = obj as Solid;
                            foreach (var item in so.Faces)
                            {
                                // Curved faces are dropped; only PlanarFace items reach listFace.
                                if (item is PlanarFace)
                                {
                                    PlanarFace pf = item as PlanarFace;
                                    listFace.Add(pf);
                                }
                            }
                        }
                    }
                }
                // Solids placed directly in the element geometry are taken as they are, with no
                // transform.
                if (gobj is Solid)
                {
                    Solid so = gobj as Solid;
                    foreach (var item in so.Faces)
                    {
                        if (item is PlanarFace)
                        {
                            PlanarFace pf = item as PlanarFace;
                            listFace.Add(pf);
                        }
                    }
                }
            }
            #endregion

            return Autodesk.Revit.UI.Result.Succeeded;
        }
        #endregion

        /// <summary>
        /// 创建面模型线
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="refer"></param>
        public static void FaceNewModelLine(Document doc, Reference refer)
        {
            Plane plane = null;

            Element element = doc.GetElement(refer.ElementId);

            Transform transform = null;
            #region"面转换为平面"
            // The cast yields null when the referenced geometry is not a planar face, which ends
            // the method below.
            PlanarFace planarFace = element.GetGeometryObjectFromReference(refer) as PlanarFace;
            #endregion

            // Cleared before the null check, so even an early return leaves the list empty rather
            // than holding the previous call's curves.
            listMline.Clear();
            if (planarFace == null)
            {
                return;
            }
            #region"获取转换矩阵"
            if (element != null)
            {
                // Every GeometryInstance overwrites transform, so the last one found wins; with
                // none, transform stays null and face coordinates are used unchanged.
                GeometryElement geometryElement = element.get_Geometry(new Options());
                foreach (GeometryObject geometryObject in geometryElement)
                {
                    GeometryInstance geometryInstance = geometryObject as GeometryInstance;
                    if (null != geometryInstance)
                    {
                        transform = geometryInstance.Transform;
                    }
                }
            }

            #endregion

            #region //面各边界转换为线,并创建模型线
            // EdgeLoops holds the outer boundary and any inner loops, so edges around openings in
            // the face get lines too.
            foreach (EdgeArray edgeArray in planarFace.EdgeLoops)
            {
                foreach (Edge edge in edgeArray)
                {
                    if ((edge.AsCurve() as Line) is Line)
                    {
                        Line line = edge.AsCurve() as Line;
                        if (transform != null)
                        {
                            // Plane and line go through the same transform so the line stays in
                            // the sketch plane, which NewModelCurve requires.
                            plane = Plane.CreateByNormalAndOrigin(transform.OfVector(planarFace.FaceNormal), transform.OfPoint(planarFace.Origin));
                            XYZ xYZ1 = line.GetEndPoint(0);
                            XYZ xYZ2 = line.GetEndPoint(1);
                            line = Line.CreateBound(transform.OfPoint(xYZ1), transform.OfPoint(xYZ2));
                        }
                        else
                        {
                            plane = Plane.CreateByNormalAndOrigin(planarFace.FaceNormal, planarFace.Origin);
                        }
                        // Each edge gets its own transactions and its own SketchPlane, although
                        // the plane is the same for every edge of the face.
                        using (Transaction ts = new Transaction(doc))
                        {
                            Autodesk.Revit.DB.ModelCurve mlin;
                            ts.Start("Create Model Line");
                            SketchPlane sketch = SketchPlane.Create(doc, plane);
                            //创建模型线
                            mlin = doc.Create.NewModelCurve(line, sketch);
                            listMline.Add(mlin);
                            ts.Commit();

                            //为模型线创建自定义的线样式
                            Category lineCategory = doc.Settings.Categories.get_Item(BuiltInCategory.OST_Lines);//  选择线类别
                            
                            Element e = doc.GetElement(mlin.Id);
                            //  创建新的子类别
                            Transaction trans = new Transaction(doc, "Trans");
                            trans.Start();
                            // The subcategory is keyed by the curve's Name, so it is created once
                            // and reused by later curves with the same name.
                            if (!lineCategory.SubCategories.Contains(mlin.Name))
                            {
                                Category newLineSubCategory = doc.Settings.Categories.NewSubcategory(lineCategory, mlin.Name);
                                newLineSubCategory.LineColor = new Color((byte)255, (byte)0, (byte)0);//设置线颜色

                            }
                            // Regenerating lets the collector below find the GraphicsStyle of a
                            // just-created subcategory.
                            doc.Regenerate();

                            FilteredElementCollector col = new FilteredElementCollector(doc);
                            col.OfClass(typeof(GraphicsStyle));
                            // First throws InvalidOperationException if no style has that category
                            // name.
                            GraphicsStyle gs = col.First(m => (m as GraphicsStyle).GraphicsStyleCategory.Name == mlin.Name) as GraphicsStyle;     //根据子类别的名称，得到对应的线样式
                            // The parameter is found by its display name, and the style's Id is
                            // written to it in the same transaction that made the subcategory.
                            Parameter ps = e.LookupParameter("线样式");
                            ps.Set(gs.Id);
                            trans.Commit();

                        }
                    }
                }
            }
            #endregion
        }

    }
}
