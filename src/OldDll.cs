/*
 * Declares entry points into HiMapConvertDll.dll whose names pair file types such as shp, dxf,
 * ksp, kml, tif and kvr, and wraps each one in an instance method whose name ends in 1. Each
 * wrapper forwards its arguments unchanged and returns the native bool, adding no checks,
 * conversions or state. Because the extern declarations are public static, code in this assembly
 * can call them either through OldDll.X or through an instance wrapper with the same effect. None
 * of the declarations set CharSet, so the defaults apply: each StringBuilder and string goes to
 * native code as an ANSI buffer.
 */
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace JaltaZo
{
    /// <summary>
    /// Has no fields, so instances are interchangeable and a wrapper call leaves no state behind.
    /// </summary>
    internal class OldDll
    {

        #region 转换
        /// <summary>
        /// The StringBuilder arguments are marshalled as in/out ANSI buffers, and the bool return
        /// is read as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ConvertShpToKsp(System.Text.StringBuilder pShpFilePath, System.Text.StringBuilder pKspFilePath, int blockLayerCount);


        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ConvertDxfToKsp(System.Text.StringBuilder pDxfFilePath, System.Text.StringBuilder pKspFilePath, int blockLayerCount);

        /// <summary>
        /// The string array goes as an array of ANSI string pointers; nFieldCount and fLabelHeight
        /// pass by value next to it.
        /// </summary>
        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ConvertShpToDxf_MergeLabel(System.Text.StringBuilder ShpLayerName, System.Text.StringBuilder outDxfLayerPathName,
                                                             string[] pszLabelFiled, int nFieldCount, float fLabelHeight);

        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ConvertDxfToShp(System.Text.StringBuilder dxfLayerName, System.Text.StringBuilder outshpLayerPathName, int geoType);



        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ConvertKspToDxf_MergeLabel(System.Text.StringBuilder pKspFilePath,
                                                             System.Text.StringBuilder pDxfFilePath, string[] pszLabelFiled, int nFieldCount, float fLabelHeight);

        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ConvertKspToShp(System.Text.StringBuilder pKspFilePath, System.Text.StringBuilder pShpFilePath);

        /// <summary>
        /// The native side writes field names into pszLabelFiled, which is limited to the
        /// StringBuilder's capacity, so the caller must size that capacity before the call;
        /// nFieldCount is passed by ref so the native code can update it.
        /// </summary>
        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ListShpFieldName(System.Text.StringBuilder pShpLayerName, System.Text.StringBuilder pszLabelFiled, ref int nFieldCount);

        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ListKspFieldName(System.Text.StringBuilder pKspLayerName, System.Text.StringBuilder pszLabelFiled, ref int nFieldCount);


        /// <summary>
        /// Takes many parallel string arrays plus two explicit counts, nShpLayerCount and
        /// nStyleCount, that are passed separately from the arrays.
        /// </summary>
        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ConvertShpToKml(string[] pszShpLayerPath, string[] pszTimeFiledName, string[] pszStyleFiledName,
            int nShpLayerCount, string[] pszStyle, int nStyleCount, System.Text.StringBuilder outKmlLayerPath, string[] pszLabelFieldNames1,
            string[] pszLabelFieldNames2, string[] pszLabelFieldNames3, string[] pszLabelFieldNames4, string[] pszLabelCaptions);

        /// <summary>
        /// Both ConvertTifToKvr overloads bind to the same export name; this one also passes four
        /// double bounds.
        /// </summary>
        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ConvertTifToKvr(System.Text.StringBuilder pTifFilePath, System.Text.StringBuilder pKvrFilePath, double left, double top, double right, double bottom);

        /// <summary>
        /// Passes only the two paths, without bounds.
        /// </summary>
        [DllImport("HiMapConvertDll.dll")]
        public static extern bool ConvertTifToKvr(System.Text.StringBuilder pTifFilePath, System.Text.StringBuilder pKvrFilePath);

        /// <summary>
        /// Forwards to the static import unchanged; false comes straight from the native call.
        /// </summary>
        public bool ConvertShpToKsp1(System.Text.StringBuilder pShpFilePath, System.Text.StringBuilder pKspFilePath, int blockLayerCount)
        {
            bool result = OldDll.ConvertShpToKsp(pShpFilePath, pKspFilePath, blockLayerCount);
            return result;
        }

        public bool ConvertDxfToKsp1(System.Text.StringBuilder pDxfFilePath, System.Text.StringBuilder pKspFilePath, int blockLayerCount)
        {
            bool result = OldDll.ConvertDxfToKsp(pDxfFilePath, pKspFilePath, blockLayerCount);
            return result;
        }

        public bool ConvertShpToDxf_MergeLabel1(System.Text.StringBuilder ShpLayerName, System.Text.StringBuilder outDxfLayerPathName, string[] pszLabelFiled, int nFieldCount, float fLabelHeight)
        {
            bool result = OldDll.ConvertShpToDxf_MergeLabel(ShpLayerName, outDxfLayerPathName, pszLabelFiled, nFieldCount, fLabelHeight);
            return result;
        }

        public bool ConvertDxfToShp1(System.Text.StringBuilder dxfLayerName, System.Text.StringBuilder outshpLayerPathName, int geoType)
        {
            bool result = OldDll.ConvertDxfToShp(dxfLayerName, outshpLayerPathName, geoType);
            return result;
        }

        public bool ConvertKspToDxf_MergeLabel1(System.Text.StringBuilder pKspFilePath, System.Text.StringBuilder pDxfFilePath, string[] pszLabelFiled, int nFieldCount, float fLabelHeight)
        {
            bool result = OldDll.ConvertKspToDxf_MergeLabel(pKspFilePath, pDxfFilePath, pszLabelFiled, nFieldCount, fLabelHeight);
            return result;
        }

        public bool ConvertKspToShp1(System.Text.StringBuilder pKspFilePath, System.Text.StringBuilder pShpFilePath)
        {

            bool result = OldDll.ConvertKspToShp(pKspFilePath, pShpFilePath);
            return result;
        }

        /// <summary>
        /// The ref parameter is passed through, so the value the native code writes to nFieldCount
        /// reaches the caller of this wrapper.
        /// </summary>
        public bool ListShpFieldName1(System.Text.StringBuilder pShpLayerName, System.Text.StringBuilder pszLabelFiled, ref int nFieldCount)
        {
            bool result = OldDll.ListShpFieldName(pShpLayerName, pszLabelFiled, ref nFieldCount);
            return result;
        }

        public bool ListKspFieldName1(System.Text.StringBuilder pKspLayerName, System.Text.StringBuilder pszLabelFiled, ref int nFieldCount)
        {
            bool result = OldDll.ListKspFieldName(pKspLayerName, pszLabelFiled, ref nFieldCount);
            return result;
        }

        /// <summary>
        /// The arrays and counts go to the native call in the same order as received, and none of
        /// the lengths are checked against each other here.
        /// </summary>
        public bool ConvertShpToKml1(string[] pszShpLayerPath, string[] pszTimeFiledName, string[] pszStyleFiledName,
            int nShpLayerCount, string[] pszStyle, int nStyleCount, System.Text.StringBuilder outKmlLayerPath,
            string[] pszLabelFieldNames1, string[] pszLabelFieldNames2, string[] pszLabelFieldNames3, string[] pszLabelFieldNames4,
            string[] pszLabelCaptions)
        {
            bool result = OldDll.ConvertShpToKml(pszShpLayerPath, pszTimeFiledName, pszStyleFiledName, nShpLayerCount,
                pszStyle, nStyleCount, outKmlLayerPath, pszLabelFieldNames1, pszLabelFieldNames2, pszLabelFieldNames3,
                pszLabelFieldNames4, pszLabelCaptions);
            return result;

        }

        /// <summary>
        /// Overload resolution picks the six-argument import because of the four double bounds.
        /// </summary>
        public bool ConvertTifToKvr1(System.Text.StringBuilder pTifFilePath, System.Text.StringBuilder pKvrFilePath, double left, double top, double right, double bottom)
        {
            bool result = OldDll.ConvertTifToKvr(pTifFilePath, pKvrFilePath, left, top, right, bottom);
            return result;
        }

        /// <summary>
        /// Picks the two-argument import, so no bounds are passed.
        /// </summary>
        public bool ConvertTifToKvr1(System.Text.StringBuilder pTifFilePath, System.Text.StringBuilder pKvrFilePath)
        {
            bool result = OldDll.ConvertTifToKvr(pTifFilePath, pKvrFilePath);
            return result;
        }
        #endregion
    }
}
