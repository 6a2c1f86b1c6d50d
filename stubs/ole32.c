/* Stand-in, not the real thing: these machines have neither Windows COM nor the ActiveX controls
 * that SymbolIconLib wraps. Built as libole32.so, which Mono loads for "ole32.dll", it gives
 * CoCreateInstance for the node list's and symbol tree's CLSIDs, and a plain control: IUnknown,
 * its default dual interface (Init or SetTextDevName, counted), IConnectionPointContainer and
 * one IConnectionPoint for its source interface. The StandIn* exports let managed code (ComStandIn.cs)
 * make a control for any source interface and reach the sinks advised on it to raise events. */
#include <stddef.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct Unknown { void **vtbl; } Unknown;

#define S_OK 0
#define E_NOTIMPL ((HRESULT) 0x80004001)
#define E_NOINTERFACE ((HRESULT) 0x80004002)
#define E_OUTOFMEMORY ((HRESULT) 0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT) 0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT) 0x80040200)

static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IConnectionPointContainer = { 0xB196B284, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };
static const GUID IID_IConnectionPoint = { 0xB196B286, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };
static const GUID CLSID_NodeListBox = { 0xF7190B71, 0x8A8E, 0x4958, { 0xB8, 0x8A, 0xA8, 0xD8, 0xC4, 0x19, 0xF5, 0x6B } };
static const GUID IID__NodeListBox = { 0xF532B735, 0xD7D7, 0x4F72, { 0x87, 0x00, 0x7D, 0xD7, 0xA8, 0xF6, 0x5F, 0x00 } };
static const GUID DIID___NodeListBox = { 0xE25FDDDF, 0x4B07, 0x43B0, { 0xB9, 0xBA, 0xED, 0x88, 0xF8, 0x4F, 0x7B, 0x70 } };
static const GUID CLSID_SymbolTreeBox = { 0x6555B8C8, 0x22F6, 0x4384, { 0xB8, 0x5C, 0xB8, 0xD3, 0x51, 0xD0, 0x15, 0x93 } };
static const GUID IID__SymbolTreeBox = { 0xDE939569, 0xAC0B, 0x4025, { 0x94, 0x80, 0x19, 0x13, 0xCC, 0x07, 0x2C, 0x12 } };
static const GUID DIID___SymbolTreeBox = { 0x965A17C4, 0x2691, 0x4DB3, { 0xA9, 0xF4, 0xEF, 0xF0, 0x48, 0xFF, 0xF6, 0x54 } };

typedef struct Sink { Unknown *sink; uint32_t cookie; } Sink;

/* One control; each interface pointer is the address of its vtable field. */
typedef struct Control {
    Unknown unk;        /* IUnknown and the default interface */
    Unknown container;  /* IConnectionPointContainer */
    Unknown point;      /* IConnectionPoint, an object of its own with its own count */
    int refs, point_refs, calls;
    GUID default_iid, source;
    Sink *sinks;
    int sink_count;
    uint32_t next_cookie;
} Control;

#define FROM(p, field) ((Control *) ((char *) (p) - offsetof(Control, field)))

static int same(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static HRESULT not_implemented(void) { return E_NOTIMPL; }

static uint32_t control_add_ref(Unknown *self) { return __atomic_add_fetch(&FROM(self, unk)->refs, 1, __ATOMIC_SEQ_CST); }

/* The control's own identity: IUnknown, the default interface and the container. */
static HRESULT control_query(Unknown *self, const GUID *iid, void **out)
{
    Control *c = FROM(self, unk);
    if (same(iid, &IID_IUnknown) || same(iid, &c->default_iid))
        *out = &c->unk;
    else if (same(iid, &IID_IConnectionPointContainer))
        *out = &c->container;
    else {
        *out = NULL;
        return E_NOINTERFACE;
    }
    control_add_ref(&c->unk);
    return S_OK;
}

static uint32_t control_release(Unknown *self)
{
    Control *c = FROM(self, unk);
    int left = __atomic_sub_fetch(&c->refs, 1, __ATOMIC_SEQ_CST);
    if (left == 0) {
        for (int i = 0; i < c->sink_count; i++)
            ((uint32_t (*)(Unknown *)) c->sinks[i].sink->vtbl[2])(c->sinks[i].sink);
        free(c->sinks);
        free(c);
    }
    return left;
}

/* _NodeListBox slot 7: HRESULT Init(VARIANT_BOOL *result). */
static HRESULT node_list_init(Unknown *self, int16_t *result)
{
    FROM(self, unk)->calls++;
    *result = -1;
    return S_OK;
}

/* _SymbolTreeBox slot 7: HRESULT SetTextDevName(void). */
static HRESULT symbol_tree_set_text_dev_name(Unknown *self)
{
    FROM(self, unk)->calls++;
    return S_OK;
}

#define IDISPATCH_SLOTS (void *) not_implemented, (void *) not_implemented, (void *) not_implemented, (void *) not_implemented
static void *node_list_vtbl[] = { control_query, control_add_ref, control_release, IDISPATCH_SLOTS, node_list_init };
static void *symbol_tree_vtbl[] = { control_query, control_add_ref, control_release, IDISPATCH_SLOTS, symbol_tree_set_text_dev_name };
static void *source_only_vtbl[] = { control_query, control_add_ref, control_release };

static HRESULT container_query(Unknown *self, const GUID *iid, void **out) { return control_query(&FROM(self, container)->unk, iid, out); }
static uint32_t container_add_ref(Unknown *self) { return control_add_ref(&FROM(self, container)->unk); }
static uint32_t container_release(Unknown *self) { return control_release(&FROM(self, container)->unk); }

static HRESULT container_find(Unknown *self, const GUID *iid, Unknown **point)
{
    Control *c = FROM(self, container);
    if (!same(iid, &c->source)) {
        *point = NULL;
        return CONNECT_E_NOCONNECTION;
    }
    /* While the connection point is held, it holds the control. */
    if (__atomic_add_fetch(&c->point_refs, 1, __ATOMIC_SEQ_CST) == 1)
        control_add_ref(&c->unk);
    *point = &c->point;
    return S_OK;
}

static void *container_vtbl[] = { container_query, container_add_ref, container_release, not_implemented, container_find };

static uint32_t point_add_ref(Unknown *self) { return __atomic_add_fetch(&FROM(self, point)->point_refs, 1, __ATOMIC_SEQ_CST); }

static HRESULT point_query(Unknown *self, const GUID *iid, void **out)
{
    if (!same(iid, &IID_IUnknown) && !same(iid, &IID_IConnectionPoint)) {
        *out = NULL;
        return E_NOINTERFACE;
    }
    point_add_ref(self);
    *out = self;
    return S_OK;
}

static uint32_t point_release(Unknown *self)
{
    Control *c = FROM(self, point);
    int left = __atomic_sub_fetch(&c->point_refs, 1, __ATOMIC_SEQ_CST);
    if (left == 0)
        control_release(&c->unk);
    return left;
}

static HRESULT point_advise(Unknown *self, Unknown *sink, uint32_t *cookie)
{
    Control *c = FROM(self, point);
    Sink *grown = realloc(c->sinks, (c->sink_count + 1) * sizeof(Sink));
    if (!grown)
        return E_OUTOFMEMORY;
    ((uint32_t (*)(Unknown *)) sink->vtbl[1])(sink);
    c->sinks = grown;
    c->sinks[c->sink_count].sink = sink;
    c->sinks[c->sink_count++].cookie = *cookie = ++c->next_cookie;
    return S_OK;
}

static HRESULT point_unadvise(Unknown *self, uint32_t cookie)
{
    Control *c = FROM(self, point);
    for (int i = 0; i < c->sink_count; i++) {
        if (c->sinks[i].cookie == cookie) {
            Unknown *sink = c->sinks[i].sink;
            memmove(&c->sinks[i], &c->sinks[i + 1], (--c->sink_count - i) * sizeof(Sink));
            ((uint32_t (*)(Unknown *)) sink->vtbl[2])(sink);
            return S_OK;
        }
    }
    return CONNECT_E_NOCONNECTION;
}

static void *point_vtbl[] = { point_query, point_add_ref, point_release, not_implemented, not_implemented, point_advise, point_unadvise, not_implemented };

/* A new control with one reference, whose connection point serves the given source interface. */
Unknown *StandInControl(const GUID *source)
{
    Control *c = calloc(1, sizeof(Control));
    if (!c)
        return NULL;
    c->unk.vtbl = source_only_vtbl;
    c->container.vtbl = container_vtbl;
    c->point.vtbl = point_vtbl;
    c->refs = 1;
    c->source = *source;
    c->default_iid = IID_IUnknown;
    return &c->unk;
}

HRESULT CoCreateInstance(const GUID *clsid, Unknown *outer, uint32_t context, const GUID *iid, void **out)
{
    Unknown *unk;
    *out = NULL;
    int node_list = same(clsid, &CLSID_NodeListBox);
    if (!node_list && !same(clsid, &CLSID_SymbolTreeBox))
        return REGDB_E_CLASSNOTREG;
    if (!(unk = StandInControl(node_list ? &DIID___NodeListBox : &DIID___SymbolTreeBox)))
        return E_OUTOFMEMORY;
    unk->vtbl = node_list ? node_list_vtbl : symbol_tree_vtbl;
    FROM(unk, unk)->default_iid = node_list ? IID__NodeListBox : IID__SymbolTreeBox;
    HRESULT hr = control_query(unk, iid, out);
    control_release(unk);
    return hr;
}

/* What managed code reads of a control, which it hands over as its IUnknown. */
int StandInSinkCount(Unknown *control) { return FROM(control, unk)->sink_count; }
Unknown *StandInSink(Unknown *control, int index) { return FROM(control, unk)->sinks[index].sink; }
int StandInPointRefs(Unknown *control) { return FROM(control, unk)->point_refs; }
int StandInCalls(Unknown *control) { return FROM(control, unk)->calls; }
