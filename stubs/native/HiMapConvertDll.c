/* Stand-in for the native map converter HiMapConvertDll.dll / HiMapConvertDll_2.dll (OldDll.cs, NewDll.cs),
 * which can't be had here: one source, built as libHiMapConvertDll.so and libHiMapConvertDll_2.so, reading
 * and writing shapefiles with shapelib. Only the entries that the program calls are here.
 * Its own plain layer format for the device's set: <name>.gsf holds the shapefile's .shp bytes, <name>.KDB
 * its .dbf and <name>.KPI its .shx. A KVR is one line "KVR <left> <top> <right> <bottom> <image file name>"
 * followed by the image's bytes. Strings arrive as UTF-8, bool goes back as int. */
#include <shapefil.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static SAHooks plain_hooks, ksp_hooks;

/* Opens, for the shapefile part that shapelib asks for, the file of the device's set. */
static SAFile ksp_open(const char *name, const char *access)
{
    static const char *const parts[3][2] = { { ".shp", ".gsf" }, { ".dbf", ".KDB" }, { ".shx", ".KPI" } };
    char path[4096];
    const char *ext = strrchr(name, '.');
    for (int i = 0; ext && i < 3; i++)
        if (!strcasecmp(ext, parts[i][0])) {
            snprintf(path, sizeof path, "%.*s%s", (int)(ext - name), name, parts[i][1]);
            return plain_hooks.FOpen(path, access);
        }
    return plain_hooks.FOpen(name, access);
}

__attribute__((constructor)) static void setup_hooks(void)
{
    SASetupDefaultHooks(&plain_hooks);
    ksp_hooks = plain_hooks;
    ksp_hooks.FOpen = ksp_open;
}

/* The path without its extension, or its file name alone without it. */
static void base_of(const char *path, char *out, size_t size, int name_only)
{
    const char *slash = strrchr(path, '/'), *back = strrchr(path, '\\'), *dot;
    if (back > slash) slash = back;
    if (name_only && slash) path = slash + 1;
    dot = strrchr(path, '.');
    if (dot && (!slash || dot > slash))
        snprintf(out, size, "%.*s", (int)(dot - path), path);
    else
        snprintf(out, size, "%s", path);
}

static int copy_file(const char *from, const char *to)
{
    char buf[65536];
    size_t n;
    FILE *in = fopen(from, "rb"), *out;
    if (!in) return 0;
    out = fopen(to, "wb");
    if (!out) { fclose(in); return 0; }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out);
    fclose(in);
    return fclose(out) == 0;
}

/* Copies the three files of a layer, part i of from_exts to part i of to_exts. */
static int copy_set(const char *src, const char *dst, const char *const from_exts[3], const char *const to_exts[3])
{
    char sbase[4096], dbase[4096], from[4200], to[4200];
    base_of(src, sbase, sizeof sbase, 0);
    base_of(dst, dbase, sizeof dbase, 0);
    for (int i = 0; i < 3; i++) {
        snprintf(from, sizeof from, "%s%s", sbase, from_exts[i]);
        snprintf(to, sizeof to, "%s%s", dbase, to_exts[i]);
        if (!copy_file(from, to)) return 0;
    }
    return 1;
}

static const char *const SHP_EXTS[3] = { ".shp", ".dbf", ".shx" };
static const char *const KSP_EXTS[3] = { ".gsf", ".KDB", ".KPI" };

void ConvertOpenProcess(void) { }

int ConvertShpToKsp(const char *shp, const char *gsf, int blockLayerCount)
{
    return copy_set(shp, gsf, SHP_EXTS, KSP_EXTS);
}

int ConvertKspToShp(const char *gsf, const char *shp)
{
    return copy_set(gsf, shp, KSP_EXTS, SHP_EXTS);
}

/* ---- DXF to the device's set ---- */

typedef struct { SHPHandle shp; DBFHandle dbf; } Layer;
typedef struct { double *x, *y; int n, cap; } Points;

static void push(Points *p, double x)
{
    if (p->n == p->cap) {
        p->cap = p->cap ? p->cap * 2 : 16;
        p->x = realloc(p->x, p->cap * sizeof *p->x);
        p->y = realloc(p->y, p->cap * sizeof *p->y);
    }
    p->x[p->n] = x;
    p->y[p->n++] = 0;
}

static void add_shape(Layer *l, int type, Points *p, const char *layer)
{
    int index;
    SHPObject *obj;
    if (p->n == 0) return;
    if (type == SHPT_POLYGON && (p->x[0] != p->x[p->n - 1] || p->y[0] != p->y[p->n - 1])) {
        push(p, p->x[0]);
        p->y[p->n - 1] = p->y[0];
    }
    obj = SHPCreateSimpleObject(type, p->n, p->x, p->y, NULL);
    index = SHPWriteObject(l->shp, -1, obj);
    SHPDestroyObject(obj);
    DBFWriteStringAttribute(l->dbf, index, 0, layer);
}

static void trim(char *s)
{
    size_t n = strlen(s);
    while (n && (s[n - 1] == '\n' || s[n - 1] == '\r' || s[n - 1] == ' ')) s[--n] = 0;
    memmove(s, s + strspn(s, " "), strlen(s + strspn(s, " ")) + 1);
}

int ConvertDxfToKsp(const char *dxf, const char *gsf, int blockLayerCount)
{
    static const char *const kinds[3] = { "-point", "-polyline", "-polygon" };
    static const int types[3] = { SHPT_POINT, SHPT_ARC, SHPT_POLYGON };
    char base[4096], path[4200], code[64], value[1024], entity[64] = "", layer[1024] = "", poly_layer[1024] = "";
    Layer out[3];
    Points pts = { 0 }, poly = { 0 };
    int in_entities = 0, flags = 0, poly_flags = 0, in_poly = 0;
    FILE *in = fopen(dxf, "r");
    if (!in) return 0;
    base_of(gsf, base, sizeof base, 0);
    for (int i = 0; i < 3; i++) {
        snprintf(path, sizeof path, "%s%s.gsf", base, kinds[i]);
        out[i].shp = SHPCreateLL(path, types[i], &ksp_hooks);
        out[i].dbf = DBFCreateLL(path, NULL, &ksp_hooks);
        if (!out[i].shp || !out[i].dbf) {
            for (; i >= 0; i--) {
                if (out[i].shp) SHPClose(out[i].shp);
                if (out[i].dbf) DBFClose(out[i].dbf);
            }
            fclose(in);
            return 0;
        }
        DBFAddField(out[i].dbf, "LAYER", FTString, 254, 0);
    }
    while (fgets(code, sizeof code, in) && fgets(value, sizeof value, in)) {
        int c = atoi(code);
        trim(value);
        if (c == 0) {
            /* the entity read so far is complete */
            int closed = flags & 1;
            if (!strcmp(entity, "POINT")) add_shape(&out[0], SHPT_POINT, &pts, layer);
            else if (!strcmp(entity, "LINE")) add_shape(&out[1], SHPT_ARC, &pts, layer);
            else if (!strcmp(entity, "LWPOLYLINE")) add_shape(&out[closed ? 2 : 1], closed ? SHPT_POLYGON : SHPT_ARC, &pts, layer);
            else if (!strcmp(entity, "POLYLINE")) { in_poly = 1; poly_flags = flags; strcpy(poly_layer, layer); poly.n = 0; }
            else if (!strcmp(entity, "VERTEX") && in_poly && pts.n) { push(&poly, pts.x[0]); poly.y[poly.n - 1] = pts.y[0]; }
            if (!strcmp(value, "SEQEND") && in_poly) {
                add_shape(&out[poly_flags & 1 ? 2 : 1], poly_flags & 1 ? SHPT_POLYGON : SHPT_ARC, &poly, poly_layer);
                in_poly = 0;
            }
            if (!strcmp(value, "ENDSEC")) in_entities = 0;
            snprintf(entity, sizeof entity, "%s", in_entities ? value : "");
            pts.n = flags = 0;
            layer[0] = 0;
        }
        else if (c == 2 && !strcmp(value, "ENTITIES")) in_entities = 1;
        else if (c == 8) snprintf(layer, sizeof layer, "%s", value);
        else if (c == 70) flags = atoi(value);
        else if (c == 10 || c == 11) push(&pts, atof(value));
        else if ((c == 20 || c == 21) && pts.n) pts.y[pts.n - 1] = atof(value);
    }
    fclose(in);
    for (int i = 0; i < 3; i++) {
        SHPClose(out[i].shp);
        DBFClose(out[i].dbf);
    }
    free(pts.x); free(pts.y); free(poly.x); free(poly.y);
    return 1;
}

/* ---- reading a layer: a shapefile, or the device's set ---- */

static int open_layer(const char *path, int ksp, Layer *l)
{
    SAHooks *hooks = ksp ? &ksp_hooks : &plain_hooks;
    l->shp = SHPOpenLL(path, "rb", hooks);
    l->dbf = DBFOpenLL(path, "rb", hooks);
    if (l->shp && l->dbf) return 1;
    if (l->shp) SHPClose(l->shp);
    if (l->dbf) DBFClose(l->dbf);
    return 0;
}

static void close_layer(Layer *l)
{
    SHPClose(l->shp);
    DBFClose(l->dbf);
}

static int list_fields(const char *path, int ksp, char *buffer, int *count)
{
    Layer l;
    char name[XBASE_FLDNAME_LEN_READ + 1];
    size_t used = 0;
    if (!open_layer(path, ksp, &l)) return 0;
    buffer[0] = 0;
    *count = DBFGetFieldCount(l.dbf);
    for (int i = 0; i < *count; i++) {
        DBFGetFieldInfo(l.dbf, i, name, NULL, NULL);
        used += snprintf(buffer + used, used < 65535 ? 65535 - used : 0, "%s%s", i ? "|" : "", name);
    }
    close_layer(&l);
    return 1;
}

int ListShpFieldName(const char *shp, char *buffer, int *count) { return list_fields(shp, 0, buffer, count); }

int ListKspFieldName(const char *gsf, char *buffer, int *count) { return list_fields(gsf, 1, buffer, count); }

/* The value of the named field (matched without regard to case), or NULL where the layer lacks it. */
static const char *field_value(DBFHandle dbf, int record, const char *field)
{
    int index = field ? DBFGetFieldIndex(dbf, field) : -1;
    return index < 0 ? NULL : DBFReadStringAttribute(dbf, record, index);
}

static int is_points(int type) { return type % 10 == SHPT_POINT || type % 10 == SHPT_MULTIPOINT; }
static int is_polygon(int type) { return type % 10 == SHPT_POLYGON; }

/* ---- to DXF, with one label a feature ---- */

static int write_dxf(const char *in, int ksp, const char *dxf, char **fields, int nFields, float height)
{
    Layer l;
    char name[1024];
    FILE *out;
    if (!open_layer(in, ksp, &l)) return 0;
    out = fopen(dxf, "w");
    if (!out) { close_layer(&l); return 0; }
    base_of(in, name, sizeof name, 1);
    fprintf(out, "0\nSECTION\n2\nENTITIES\n");
    for (int i = 0; i < DBFGetRecordCount(l.dbf); i++) {
        SHPObject *obj = SHPReadObject(l.shp, i);
        if (!obj) continue;
        if (obj->nVertices > 0) {
            for (int part = 0; part < (obj->nParts ? obj->nParts : 1) && !is_points(obj->nSHPType); part++) {
                int from = obj->nParts ? obj->panPartStart[part] : 0;
                int to = part + 1 < obj->nParts ? obj->panPartStart[part + 1] : obj->nVertices;
                fprintf(out, "0\nPOLYLINE\n8\n%s\n66\n1\n70\n%d\n", name, is_polygon(obj->nSHPType));
                for (int v = from; v < to; v++)
                    fprintf(out, "0\nVERTEX\n8\n%s\n10\n%.15g\n20\n%.15g\n", name, obj->padfX[v], obj->padfY[v]);
                fprintf(out, "0\nSEQEND\n8\n%s\n", name);
            }
            for (int v = 0; v < obj->nVertices && is_points(obj->nSHPType); v++)
                fprintf(out, "0\nPOINT\n8\n%s\n10\n%.15g\n20\n%.15g\n", name, obj->padfX[v], obj->padfY[v]);
            fprintf(out, "0\nTEXT\n8\n%s\n10\n%.15g\n20\n%.15g\n40\n%g\n1\n", name, obj->padfX[0], obj->padfY[0], height);
            for (int f = 0, written = 0; f < nFields; f++) {
                const char *value = field_value(l.dbf, i, fields[f]);
                if (value) fprintf(out, "%s%s", written++ ? " " : "", value);
            }
            fprintf(out, "\n");
        }
        SHPDestroyObject(obj);
    }
    fprintf(out, "0\nENDSEC\n0\nEOF\n");
    close_layer(&l);
    return fclose(out) == 0;
}

int ConvertShpToDxf_MergeLabel(const char *shp, const char *dxf, char **fields, int nFields, float height)
{
    return write_dxf(shp, 0, dxf, fields, nFields, height);
}

int ConvertKspToDxf_MergeLabel(const char *gsf, const char *dxf, char **fields, int nFields, float height)
{
    return write_dxf(gsf, 1, dxf, fields, nFields, height);
}

/* ---- to KML ---- */

static void put_xml(FILE *out, const char *s)
{
    for (; *s; s++) {
        if (*s == '<') fputs("&lt;", out);
        else if (*s == '>') fputs("&gt;", out);
        else if (*s == '&') fputs("&amp;", out);
        else fputc(*s, out);
    }
}

static void put_coordinates(FILE *out, SHPObject *obj, int from, int to)
{
    fputs("<coordinates>", out);
    for (int v = from; v < to; v++) fprintf(out, "%s%.15g,%.15g", v > from ? " " : "", obj->padfX[v], obj->padfY[v]);
    fputs("</coordinates>", out);
}

static void put_geometry(FILE *out, SHPObject *obj)
{
    int parts = is_points(obj->nSHPType) ? obj->nVertices : (obj->nParts ? obj->nParts : 1);
    int multi = parts > 1 && !is_polygon(obj->nSHPType);
    if (multi) fputs("<MultiGeometry>", out);
    if (is_polygon(obj->nSHPType)) fputs("<Polygon>", out);
    for (int part = 0; part < parts; part++) {
        int from = is_points(obj->nSHPType) ? part : (obj->nParts ? obj->panPartStart[part] : 0);
        int to = is_points(obj->nSHPType) ? part + 1 : (part + 1 < obj->nParts ? obj->panPartStart[part + 1] : obj->nVertices);
        if (is_points(obj->nSHPType)) fputs("<Point>", out);
        else if (is_polygon(obj->nSHPType)) fputs(part ? "<innerBoundaryIs><LinearRing>" : "<outerBoundaryIs><LinearRing>", out);
        else fputs("<LineString>", out);
        put_coordinates(out, obj, from, to);
        if (is_points(obj->nSHPType)) fputs("</Point>", out);
        else if (is_polygon(obj->nSHPType)) fputs(part ? "</LinearRing></innerBoundaryIs>" : "</LinearRing></outerBoundaryIs>", out);
        else fputs("</LineString>", out);
    }
    if (is_polygon(obj->nSHPType)) fputs("</Polygon>", out);
    if (multi) fputs("</MultiGeometry>", out);
}

int ConvertShpToKml(char **paths, char **timeFields, char **styleFields, int nLayers, char **styles, int nStyles,
                    const char *kml, char **textFields, char **valueFields, char **imageFields, char **dateFields,
                    char **captions)
{
    char name[1024];
    FILE *out = fopen(kml, "w");
    if (!out) return 0;
    base_of(kml, name, sizeof name, 1);
    fputs("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<kml xmlns=\"http://www.opengis.net/kml/2.2\">\n<Document>\n<name>", out);
    put_xml(out, name);
    fputs("</name>\n", out);
    for (int s = 0; s < nStyles; s++)
        if (styles[s]) fprintf(out, "%s\n", styles[s]);
    for (int i = 0; i < nLayers; i++) {
        Layer l;
        char *roles[4] = { textFields[i], valueFields[i], imageFields[i], dateFields[i] };
        if (!open_layer(paths[i], 0, &l)) continue;
        base_of(paths[i], name, sizeof name, 1);
        fputs("<Folder>\n<name>", out);
        put_xml(out, name);
        fputs("</name>\n", out);
        for (int r = 0; r < DBFGetRecordCount(l.dbf); r++) {
            SHPObject *obj = SHPReadObject(l.shp, r);
            const char *value;
            if (!obj) continue;
            if (obj->nVertices > 0) {
                fputs("<Placemark>", out);
                if ((value = field_value(l.dbf, r, roles[0]))) {
                    fputs("<name>", out);
                    put_xml(out, value);
                    fputs("</name>", out);
                }
                fputs("<description>", out);
                for (int k = 0; k < 4; k++)
                    if (captions[k] && (value = field_value(l.dbf, r, roles[k]))) {
                        put_xml(out, captions[k]);
                        fputs(": ", out);
                        put_xml(out, value);
                        fputs("\n", out);
                    }
                fputs("</description>", out);
                if ((value = field_value(l.dbf, r, timeFields[i]))) {
                    fputs("<TimeStamp><when>", out);
                    put_xml(out, value);
                    fputs("</when></TimeStamp>", out);
                }
                put_geometry(out, obj);
                fputs("</Placemark>\n", out);
            }
            SHPDestroyObject(obj);
        }
        fputs("</Folder>\n", out);
        close_layer(&l);
    }
    fputs("</Document>\n</kml>\n", out);
    return fclose(out) == 0;
}

/* ---- images ---- */

int ConvertTifToKvr(const char *image, const char *kvr, double left, double top, double right, double bottom)
{
    char buf[65536], name[1024];
    const char *ext = strrchr(image, '.'), *slash = strrchr(image, '/'), *back = strrchr(image, '\\');
    size_t n;
    FILE *in = fopen(image, "rb"), *out;
    if (!in) return 0;
    out = fopen(kvr, "wb");
    if (!out) { fclose(in); return 0; }
    /* the two-argument declaration, made for .tif, brings no corners */
    if (ext && (!strcasecmp(ext, ".tif") || !strcasecmp(ext, ".tiff"))) left = top = right = bottom = 0;
    if (back > slash) slash = back;
    snprintf(name, sizeof name, "%s", slash ? slash + 1 : image);
    fprintf(out, "KVR %.15g %.15g %.15g %.15g %s\n", left, top, right, bottom, name);
    while ((n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out);
    fclose(in);
    return fclose(out) == 0;
}
