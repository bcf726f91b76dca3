using System.Runtime.InteropServices;
using System.Text;
namespace JaltaZo
{
    /// <summary>
    /// ConvertDll Dll 사용을 위한 Class
    /// </summary>
    class NewDll
    {

        /// <summary>
        /// Shp 타입을 Ksp로 변환하는 함수
        /// </summary>
        /// <param name="pShpFilePath">: Shp 파일 경로</param>
        /// <param name="pKspFilePath">: Ksp 파일 경로</param>
        /// <param name="blockLayerCount">: 블록레이어 갯수</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ConvertShpToKsp(StringBuilder pShpFilePath, StringBuilder pKspFilePath, int blockLayerCount);

        /// <summary>
        /// Dxf 타입을 Ksp로 변환하는 함수
        /// </summary>
        /// <param name="pDxfFilePath">: Dxf 파일 경로</param>
        /// <param name="pKspFilePath">: Ksp 파일 경로</param>
        /// <param name="blockLayerCount">: 블록 레이어 갯수</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ConvertDxfToKsp(StringBuilder pDxfFilePath, StringBuilder pKspFilePath, int blockLayerCount);

        /// <summary>
        /// Shp 에 Label 달라서 Dxf로 변환하는 함수
        /// </summary>
        /// <param name="ShpLayerName">: Shp 레이어 이름</param>
        /// <param name="outDxfLayerPathName">: Dxf 파일 경로</param>
        /// <param name="pszLabelFiled">: 레이블 필드</param>
        /// <param name="nFieldCount">: 레이블 필드 갯수</param>
        /// <param name="fLabelHeight">: 레이블 높이</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ConvertShpToDxf_MergeLabel(StringBuilder ShpLayerName, StringBuilder outDxfLayerPathName, string[] pszLabelFiled, int nFieldCount, float fLabelHeight);

        /// <summary>
        /// Dxf Layer를 Shp로 변환하는 함수
        /// </summary>
        /// <param name="dxfLayerName">: dxf Layer 이름</param>
        /// <param name="outshpLayerPathName">: shp 파일 경로</param>
        /// <param name="geoType">: 지형지물 타입</param>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ConvertDxfToShp(System.Text.StringBuilder dxfLayerName, System.Text.StringBuilder outshpLayerPathName, int geoType);

        /// <summary>
        /// Ksp 에 Label 달아서 Dxf로 변환하는 함수
        /// </summary>
        /// <param name="pKspFilePath">: Ksp 파일 경로</param>
        /// <param name="pDxfFilePath">: Dxf 파일 경로</param>
        /// <param name="pszLabelFiled">: 레이블 필드</param>
        /// <param name="nFieldCount">: 레이블 필드 갯수</param>
        /// <param name="fLabelHeight">: 레이블 높이</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ConvertKspToDxf_MergeLabel(StringBuilder pKspFilePath, StringBuilder pDxfFilePath, string[] pszLabelFiled, int nFieldCount, float fLabelHeight);

        /// <summary>
        /// Ksp를 Shp로 변환하는 함수
        /// </summary>
        /// <param name="pKspFilePath">: Ksp 파일 경로</param>
        /// <param name="pShpFilePath">: Shp 파일 경로</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ConvertKspToShp(StringBuilder pKspFilePath, StringBuilder pShpFilePath);

        /// <summary>
        /// Shp 레이어의 필드 이름 받아오는 함수
        /// </summary>
        /// <param name="pShpLayerName">: Shp 레이어 이름</param>
        /// <param name="pszLabelFiled">: 레이블 필드</param>
        /// <param name="nFieldCount">: 레이블 필드 갯수</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ListShpFieldName([In] StringBuilder pShpLayerName, StringBuilder pszLabelFiled, ref int nFieldCount);

        /// <summary>
        /// Ksp 레이어의 필드 이름 받아오는 함수
        /// </summary>
        /// <param name="pKspLayerName">: Ksp 레이어 이름</param>
        /// <param name="pszLabelFiled">: 레이블 필드</param>
        /// <param name="nFieldCount">: 레이블 필드 갯수</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ListKspFieldName([In] StringBuilder pKspLayerName, StringBuilder pszLabelFiled, ref int nFieldCount);

        /// <summary>
        /// Shp 를 Kml 로 변환하는 함수
        /// </summary>
        /// <param name="pszShpLayerPath">: Shp 파일 경로</param>
        /// <param name="pszTimeFiledName">: Shp 시간 필드</param>
        /// <param name="pszStyleFiledName">: Shp 스타일 필드</param>
        /// <param name="nShpLayerCount">: Shp 레이어 갯수</param>
        /// <param name="pszStyle">: Kml 스타일</param>
        /// <param name="nStyleCount">: Kml 스타일 갯수</param>
        /// <param name="outKmlLayerPath">: Kml 파일 경로</param>
        /// <param name="pszLabelFieldNames1">: 레이블 필드1</param>
        /// <param name="pszLabelFieldNames2">: 레이블 필드2</param>
        /// <param name="pszLabelFieldNames3">: 레이블 필드3</param>
        /// <param name="pszLabelFieldNames4">: 레이블 필드4</param>
        /// <param name="pszLabelCaptions">: 레이블 캡션</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ConvertShpToKml(string[] pszShpLayerPath, string[] pszTimeFiledName, string[] pszStyleFiledName, int nShpLayerCount, string[] pszStyle, int nStyleCount, StringBuilder outKmlLayerPath, string[] pszLabelFieldNames1, string[] pszLabelFieldNames2, string[] pszLabelFieldNames3, string[] pszLabelFieldNames4, string[] pszLabelCaptions);

        /// <summary>
        /// 초기화 함수
        /// </summary>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern void ConvertOpenProcess();

        /// <summary>
        /// Tif 파일을 Kvr 로 변환하는 함수
        /// </summary>
        /// <param name="pTifFilePath">: tif 파일 경로</param>
        /// <param name="pKvrFilePath">: Kvr 파일 경로</param>
        /// <param name="left">: 품스트 옵션 좌</param>
        /// <param name="top">: 품스트 옵션 상</param>
        /// <param name="right">: 품스트 옵션 우</param>
        /// <param name="bottom">: 품스트 옵션 하</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ConvertTifToKvr(StringBuilder pTifFilePath, StringBuilder pKvrFilePath, double left, double top, double right, double bottom);


        /// <summary>
        /// Tif 파일을 Kvr 로 변환하는 함수
        /// </summary>
        /// <param name="pTifFilePath">: Tif 파일 경로</param>
        /// <param name="pKvrFilePath">: Kvr 파일 경로</param>
        /// <returns>리턴값</returns>
        [DllImport("HiMapConvertDll_2.dll")]
        public static extern bool ConvertTifToKvr(StringBuilder pTifFilePath, StringBuilder pKvrFilePath);








        /// <summary>
        /// Dll의 ConvertDll.ConvertOpenProcess() 함수 호출
        /// </summary>
        public void ConvertOpenProcess2()
        {
            // Forwards to the native ConvertOpenProcess with nothing checked or returned. The
            // native library is loaded on the first call into any of its entry points, so a
            // missing HiMapConvertDll_2.dll surfaces here as DllNotFoundException.
            NewDll.ConvertOpenProcess();
        }

        /// <summary>
        /// Dll의 ConvertDll.ConvertShpToKsp(StringBuilder, StringBuilder, int) 함수 호출
        /// </summary>
        public bool ConvertShpToKsp2(System.Text.StringBuilder pShpFilePath, System.Text.StringBuilder pKspFilePath, int blockLayerCount)
        {
            // A false return from the native call is the only failure signal passed back; nothing
            // is thrown or logged on this side. With no CharSet given, both paths reach the native
            // code as ANSI strings, so path characters outside the system code page may not
            // survive.
            return NewDll.ConvertShpToKsp(pShpFilePath, pKspFilePath, blockLayerCount);
        }

        /// <summary>
        /// Dll의 ConvertDll.ConvertDxfToKsp(StringBuilder, StringBuilder, int) 함수 호출
        /// </summary>
        /// <param name="pDxfFilePath">Dxf 파일 경로</param>
        /// <param name="pKspFilePath">Ksp 파일 경로</param>
        /// <returns>리턴값</returns>
        public bool ConvertDxfToKsp2(System.Text.StringBuilder pDxfFilePath, System.Text.StringBuilder pKspFilePath, int blockLayerCount)
        {
            // blockLayerCount is handed to the native side unchanged, as a 32-bit int; no range is
            // checked here.
            return NewDll.ConvertDxfToKsp(pDxfFilePath, pKspFilePath, blockLayerCount);
        }
        
        /// <summary>
        /// Shp 에 Label 달라서 Dxf로 변환하는 함수
        /// </summary>
        /// <param name="ShpLayerName">: Shp 레이어 이름</param>
        /// <param name="outDxfLayerPathName">: Dxf 파일 경로</param>
        /// <param name="pszLabelFiled">: 레이블 필드</param>
        /// <param name="nFieldCount">: 레이블 필드 갯수</param>
        /// <param name="fLabelHeight">: 레이블 높이</param>
        /// <returns>리턴값</returns>
        public bool ConvertShpToDxf_MergeLabel2(System.Text.StringBuilder ShpLayerName, System.Text.StringBuilder outDxfLayerPathName, string[] pszLabelFiled, int nFieldCount, float fLabelHeight)
        {
            // pszLabelFiled is marshalled as an array of ANSI string pointers, and the native side
            // learns its length only from nFieldCount. Keep nFieldCount no larger than the array
            // length, e.g. {"NAME", "CODE"} goes with 2. fLabelHeight travels as a 4-byte float.
            return NewDll.ConvertShpToDxf_MergeLabel(ShpLayerName, outDxfLayerPathName, pszLabelFiled, nFieldCount, fLabelHeight);
        }


        /// <summary>
        /// Dxf Layer를 Shp로 변환하는 함수
        /// </summary>
        /// <param name="dxfLayerName">: dxf Layer 이름</param>
        /// <param name="outshpLayerPathName">: shp 파일 경로</param>
        /// <param name="geoType">: 지형지물 타입</param>
        public bool ConvertDxfToShp2(System.Text.StringBuilder dxfLayerName, System.Text.StringBuilder outshpLayerPathName, int geoType)
        {
            // geoType is passed through as a plain int; its allowed values are defined only by the
            // native library.
            return NewDll.ConvertDxfToShp(dxfLayerName, outshpLayerPathName, geoType);
        }

        /// <summary>
        /// Ksp 에 Label 달아서 Dxf로 변환하는 함수
        /// </summary>
        /// <param name="pKspFilePath">: Ksp 파일 경로</param>
        /// <param name="pDxfFilePath">: Dxf 파일 경로</param>
        /// <param name="pszLabelFiled">: 레이블 필드</param>
        /// <param name="nFieldCount">: 레이블 필드 갯수</param>
        /// <param name="fLabelHeight">: 레이블 높이</param>
        /// <returns>리턴값</returns>
        public bool ConvertKspToDxf_MergeLabel2(System.Text.StringBuilder pKspFilePath, System.Text.StringBuilder pDxfFilePath, string[] pszLabelFiled, int nFieldCount, float fLabelHeight)
        {
            // Same contract as ConvertShpToDxf_MergeLabel2: nFieldCount must match the number of
            // names in pszLabelFiled, because the native side cannot see the array's size.
            return NewDll.ConvertKspToDxf_MergeLabel(pKspFilePath, pDxfFilePath, pszLabelFiled, nFieldCount, fLabelHeight);
        }

        /// <summary>
        /// Ksp를 Shp로 변환하는 함수
        /// </summary>
        /// <param name="pKspFilePath">: Ksp 파일 경로</param>
        /// <param name="pShpFilePath">: Shp 파일 경로</param>
        /// <returns>리턴값</returns>
        public bool ConvertKspToShp2(System.Text.StringBuilder pKspFilePath, System.Text.StringBuilder pShpFilePath)
        {
            // Both paths are only read by the native side here. The bool result is marshalled as a
            // 4-byte Win32 BOOL by default.
            return NewDll.ConvertKspToShp(pKspFilePath, pShpFilePath);
        }

        /// <summary>
        /// Shp 레이어의 필드 이름 받아오는 함수
        /// </summary>
        /// <param name="pShpLayerName">: Shp 레이어 이름</param>
        /// <param name="pszLabelFiled">: 레이블 필드</param>
        /// <param name="nFieldCount">: 레이블 필드 갯수</param>
        /// <returns>리턴값</returns>
        public bool ListShpFieldName2(System.Text.StringBuilder pShpLayerName, System.Text.StringBuilder pszLabelFiled, ref int nFieldCount)
        {
            // pszLabelFiled is an output buffer: a StringBuilder is marshalled in/out, so the
            // native side writes the field names into it, and nFieldCount is written back through
            // ref. Give the builder enough Capacity before the call, because the native side can
            // only write into the space it receives.
            return NewDll.ListShpFieldName(pShpLayerName, pszLabelFiled, ref nFieldCount);
        }

        /// <summary>
        /// Ksp 레이어의 필드 이름 받아오는 함수
        /// </summary>
        /// <param name="pKspLayerName">: Ksp 레이어 이름</param>
        /// <param name="pszLabelFiled">: 레이블 필드</param>
        /// <param name="nFieldCount">: 레이블 필드 갯수</param>
        /// <returns>리턴값</returns>
        public bool ListKspFieldName2(System.Text.StringBuilder pKspLayerName, System.Text.StringBuilder pszLabelFiled, ref int nFieldCount)
        {
            // Same buffer rule as ListShpFieldName2: set pszLabelFiled's Capacity large enough for
            // every field name, and read nFieldCount only after the call returns.
            return NewDll.ListKspFieldName(pKspLayerName, pszLabelFiled, ref nFieldCount);
        }

        /// <summary>
        /// Shp 를 Kml 로 변환하는 함수
        /// </summary>
        /// <param name="pszShpLayerPath">: Shp 파일 경로</param>
        /// <param name="pszTimeFiledName">: Shp 시간 필드</param>
        /// <param name="pszStyleFiledName">: Shp 스타일 필드</param>
        /// <param name="nShpLayerCount">: Shp 레이어 갯수</param>
        /// <param name="pszStyle">: Kml 스타일</param>
        /// <param name="nStyleCount">: Kml 스타일 갯수</param>
        /// <param name="outKmlLayerPath">: Kml 파일 경로</param>
        /// <param name="pszLabelFieldNames1">: 레이블 필드1</param>
        /// <param name="pszLabelFieldNames2">: 레이블 필드2</param>
        /// <param name="pszLabelFieldNames3">: 레이블 필드3</param>
        /// <param name="pszLabelFieldNames4">: 레이블 필드4</param>
        /// <param name="pszLabelCaptions">: 레이블 캡션</param>
        /// <returns>리턴값</returns>
        public bool ConvertShpToKml2(string[] pszShpLayerPath, string[] pszTimeFiledName, string[] pszStyleFiledName, int nShpLayerCount, string[] pszStyle, int nStyleCount, System.Text.StringBuilder outKmlLayerPath, string[] pszLabelFieldNames1, string[] pszLabelFieldNames2, string[] pszLabelFieldNames3, string[] pszLabelFieldNames4, string[] pszLabelCaptions)
        {
            // The native side gets only raw string-array pointers. nShpLayerCount tells it how
            // many entries of pszShpLayerPath, pszTimeFiledName and pszStyleFiledName to read, and
            // nStyleCount does the same for pszStyle. Each count must not exceed its array's
            // length, e.g. three layer paths and two styles mean nShpLayerCount 3 and nStyleCount
            // 2. outKmlLayerPath is a StringBuilder and so is marshalled in/out.
            return NewDll.ConvertShpToKml(pszShpLayerPath, pszTimeFiledName, pszStyleFiledName, nShpLayerCount, pszStyle, nStyleCount, outKmlLayerPath, pszLabelFieldNames1, pszLabelFieldNames2, pszLabelFieldNames3, pszLabelFieldNames4, pszLabelCaptions);
        }

        /// <summary>
        /// Tif 파일을 Kvr 로 변환하는 함수
        /// </summary>
        /// <param name="pTifFilePath">: tif 파일 경로</param>
        /// <param name="pKvrFilePath">: Kvr 파일 경로</param>
        /// <param name="left">: 품스트 옵션 좌</param>
        /// <param name="top">: 품스트 옵션 상</param>
        /// <param name="right">: 품스트 옵션 우</param>
        /// <param name="bottom">: 품스트 옵션 하</param>
        /// <returns>리턴값</returns>
        public bool ConvertTifToKvr2(StringBuilder pTifFilePath, StringBuilder pKvrFilePath, double left, double top, double right, double bottom)
        {
            // left, top, right and bottom are passed as 8-byte doubles in this order. No check of
            // their relative sizes is made here.
            return NewDll.ConvertTifToKvr(pTifFilePath, pKvrFilePath, left, top, right, bottom);
        }



        /// <summary>
        /// Tif 파일을 Kvr 로 변환하는 함수
        /// </summary>
        /// <param name="pTifFilePath">: Tif 파일 경로</param>
        /// <param name="pKvrFilePath">: Kvr 파일 경로</param>
        /// <returns>리턴값</returns>
        public bool ConvertTifToKvr2(StringBuilder pTifFilePath, StringBuilder pKvrFilePath)
        {
            // This overload passes only the two paths and has no extra options.
            return NewDll.ConvertTifToKvr(pTifFilePath, pKvrFilePath);
        }
    }
}
