/*
 * Stand-in for the native EposCmd driver library and the motor controller behind it.
 *
 * The real driver and controller are hardware that is not available here. This plain stand-in,
 * written from the calls of EposCmd.Net.VcsWrapper.Device, keeps the state that the calls set and
 * answers from it, so that the library runs end to end. Nothing drives a motor: motion is instant.
 * Every function returns 1 on success, else 0 with one of the codes below in its last parameter.
 * Digital and analog I/O numbers, recorder channels and list entries count from 1.
 */
#include <stdio.h>
#include <string.h>
#include <unistd.h>

typedef unsigned char u8;
typedef unsigned short u16;
typedef unsigned int u32;
typedef unsigned long long u64;

enum { E_NAME = 0x10000001, E_HANDLE, E_PARAM, E_STATE, E_TIMEOUT, E_OBJECT, E_INDEX, E_BUFFER, E_FILE };
static const char *texts[] = { "Name not offered by the selection", "Handle not open", "Invalid parameter",
    "Command not allowed in the present state", "Timeout", "Object does not exist", "Index out of range",
    "Buffer too small or full", "File cannot be opened" };

enum { DISABLED, ENABLED, QUICK_STOP, FAULT };
enum { OVERSPEED_ERROR = 0x8400, NMT_PRE_OPERATIONAL = 0x7F, NMT_OPERATIONAL = 0x05, NMT_STOPPED = 0x04 };
enum { IOS = 16, ANALOGS = 4, CHANNELS = 4, SAMPLES = 64, IPM_SIZE = 64, OBJECTS = 16, MARKS = 16, ERRORS = 8 };

static const char *devices[] = { "SimDrive", "SimDrive2", 0 };
static const char *stacks[] = { "SimSerial", "SimCAN", 0 };
static const char *interfaces[] = { "SimUSB", "SimRS232", 0 };
static const char *ports[] = { "SimPort0", "SimPort1", 0 };
static const u32 bauds[] = { 1000000, 500000, 250000, 115200, 0 };

#define FAIL(code) do { if (err) *err = (code); return 0; } while (0)

struct frame { int used; u16 cob, len; u8 data[8]; };
struct conn { int handle, parent; char dev[16], stack[16], itf[16], port[16]; u32 baud, timeout, gateway; struct frame can[16]; };

struct object { int used; u16 index; u8 sub, len; u8 data[8]; };
struct channel { u16 index; u8 sub, size; };
struct setpoint { int input, active, enabled; float scaling; int offset; };

/* One record per node: every value a setter takes, and the node's actual values. */
struct rec {
    int state, reached, homed, motor_type, sensor, inc_inv, hall_inv, ssi_inv, vel_dim, vel_not;
    signed char mode;
    u32 nominal, maxout, inc_res, max_fe, max_pv, max_acc;
    u16 thermal, ssi_rate, ssi_multi, ssi_single, ssi_special, ssi_timeout, ssi_powerup;
    u8 poles, nmt;
    u16 pos_p, pos_i, pos_d, pos_vff, pos_aff, vel_p, vel_i, vel_vff, vel_aff, cur_p, cur_i;
    u64 gains[3][5];
    u32 pp_vel, pp_acc, pp_dec, pv_acc, pv_dec, pos_win, vel_win;
    u16 pos_win_time, vel_win_time;
    int pos_win_on, vel_win_on;
    int position, target, velocity, target_velocity, current, pos_must, vel_must, cur_must;
    u32 hm_acc, hm_switch, hm_index;
    int hm_offset, hm_position;
    u16 hm_threshold;
    u16 ipm_under, ipm_over;
    int ipm_count, ipm_running, ipm_overflow, ipm_pos[IPM_SIZE];
    struct setpoint analog_sp[3];
    u16 me_num, me_den, sd_num, sd_den;
    u8 me_pol, sd_pol;
    u32 me_vel, me_acc, sd_vel, sd_acc;
    int din_cfg[IOS + 1], dout_cfg[IOS + 1], ain_cfg[ANALOGS + 1], aout_cfg[ANALOGS + 1];
    u16 outputs;
    int analog[ANALOGS + 1];
    int pc_op, pc_int, pc_dir, pc_output, pc_pol, pc_on, pc_ref;
    u16 pc_width, pc_rep, pc_pulse;
    int pm_edge, pm_mode, pm_input, pm_pol, pm_count, pm_pos[MARKS];
    u8 nerr;
    u32 errs[ERRORS];
    struct object objs[OBJECTS];
    u16 rec_period, rec_pre;
    int triggers, running, triggered, total;
    struct channel ch[CHANNELS + 1];
    u8 smp[CHANNELS + 1][SAMPLES][4];
};
struct node { int handle; u16 id; struct rec r, stored; };

static struct conn conns[64];
static struct node nodes[256];
static int next_handle = 1;

static int listed(const char **list, const char *s)
{
    for (; *list; list++)
        if (s && !strcmp(*list, s)) return 1;
    return 0;
}

static int put(char *dst, u32 size, const char *s)
{
    if (strlen(s) >= size) return 0;
    strcpy(dst, s);
    return 1;
}

static struct conn *conn_of(int h)
{
    for (int i = 0; i < 64; i++)
        if (h && conns[i].handle == h) return &conns[i];
    return 0;
}

static int open_conn(int parent, const char *dev, const char *stack, const char *itf, const char *port, u32 *err)
{
    if (!listed(devices, dev) || !listed(stacks, stack) || !listed(interfaces, itf) || !listed(ports, port))
        FAIL(E_NAME);
    for (int i = 0; i < 64; i++) {
        struct conn *c = &conns[i];
        if (c->handle) continue;
        memset(c, 0, sizeof *c);
        c->handle = next_handle++;
        c->parent = parent;
        strcpy(c->dev, dev); strcpy(c->stack, stack); strcpy(c->itf, itf); strcpy(c->port, port);
        c->baud = c->gateway = bauds[0];
        c->timeout = 500;
        return c->handle;
    }
    FAIL(E_BUFFER);
}

static void close_conn(struct conn *c);

static void close_children(int parent)
{
    for (int i = 0; i < 64; i++)
        if (conns[i].handle && conns[i].parent == parent) close_conn(&conns[i]);
}

static void close_conn(struct conn *c)
{
    close_children(c->handle);
    for (int i = 0; i < 256; i++)
        if (nodes[i].handle == c->handle) nodes[i].handle = 0;
    c->handle = 0;
}

static struct node *node_of(int h, u16 id, u32 *err)
{
    struct node *free_node = 0;
    if (!conn_of(h)) { if (err) *err = E_HANDLE; return 0; }
    for (int i = 0; i < 256; i++) {
        if (nodes[i].handle == h && nodes[i].id == id) return &nodes[i];
        if (!nodes[i].handle && !free_node) free_node = &nodes[i];
    }
    if (!free_node) { if (err) *err = E_BUFFER; return 0; }
    memset(free_node, 0, sizeof *free_node);
    free_node->handle = h;
    free_node->id = id;
    struct rec *r = &free_node->r;
    r->reached = 1;
    r->max_fe = 20000; r->max_pv = 25000; r->max_acc = 1000000;
    r->ipm_under = 4; r->ipm_over = IPM_SIZE - 4;
    r->nmt = NMT_PRE_OPERATIONAL;
    return free_node;
}

#define CONN struct conn *c = conn_of(h); if (!c) FAIL(E_HANDLE)
#define NODE struct node *n = node_of(h, id, err); if (!n) return 0; struct rec *r = &n->r
#define ENABLED_NODE NODE; if (r->state != ENABLED) FAIL(E_STATE)

/* Objects: the actual values under their CiA 402 indices, else the bytes SetObject kept. */
static int obj_get(struct rec *r, u16 index, u8 sub, u8 *out, u32 *len)
{
    int value = index == 0x6064 ? r->position : index == 0x606C ? r->velocity : r->current;
    if (sub == 0 && (index == 0x6064 || index == 0x606C || index == 0x6078)) {
        *len = index == 0x6078 ? 2 : 4;
        memcpy(out, &value, *len);
        return 1;
    }
    for (int i = 0; i < OBJECTS; i++)
        if (r->objs[i].used && r->objs[i].index == index && r->objs[i].sub == sub) {
            *len = r->objs[i].len;
            memcpy(out, r->objs[i].data, *len);
            return 1;
        }
    return 0;
}

/* Ends every command that changes a node: a running recorder takes one sample of each channel. */
static int done(struct rec *r)
{
    if (!r->running) return 1;
    for (int c = 1; c <= CHANNELS; c++) {
        u8 bytes[8] = { 0 };
        u32 len;
        if (r->ch[c].size) {
            obj_get(r, r->ch[c].index, r->ch[c].sub, bytes, &len);
            memcpy(r->smp[c][r->total % SAMPLES], bytes, r->ch[c].size);
        }
    }
    r->total++;
    return 1;
}

static int recorded(struct rec *r) { return r->total < SAMPLES ? r->total : SAMPLES; }
static int oldest(struct rec *r) { return r->total < SAMPLES ? 0 : r->total % SAMPLES; }

static long sample_value(const u8 *s, int size)
{
    signed char b; short w; int l;
    if (size == 1) { memcpy(&b, s, 1); return b; }
    if (size == 2) { memcpy(&w, s, 2); return w; }
    memcpy(&l, s, 4);
    return l;
}

static void print_channels(FILE *f, struct rec *r)
{
    for (int c = 1; c <= CHANNELS; c++) {
        if (!r->ch[c].size) continue;
        fprintf(f, "channel %d (0x%04X/%d):", c, r->ch[c].index, r->ch[c].sub);
        for (int i = 0; i < recorded(r); i++)
            fprintf(f, " %ld", sample_value(r->smp[c][(oldest(r) + i) % SAMPLES], r->ch[c].size));
        fprintf(f, "\n");
    }
    fflush(f);
}

/* Set/Get pairs that only keep values: the parameter names are the record's field names. */
#define UNP(...) __VA_ARGS__
#define PAIR_(Name, ARGS, PARGS, SETS, GETS) \
    int VCS_Set##Name(int h, u16 id, UNP ARGS, u32 *err) { NODE; UNP SETS; return done(r); } \
    int VCS_Get##Name(int h, u16 id, UNP PARGS, u32 *err) { NODE; UNP GETS; return 1; }
#define PAIR(...) PAIR_(__VA_ARGS__)
#define P1(T1, a) (T1 a), (T1 *a), (r->a = a), (*a = r->a)
#define P2(T1, a, T2, b) (T1 a, T2 b), (T1 *a, T2 *b), (r->a = a, r->b = b), (*a = r->a, *b = r->b)
#define P3(T1, a, T2, b, T3, c) (T1 a, T2 b, T3 c), (T1 *a, T2 *b, T3 *c), \
    (r->a = a, r->b = b, r->c = c), (*a = r->a, *b = r->b, *c = r->c)
#define P4(T1, a, T2, b, T3, c, T4, d) (T1 a, T2 b, T3 c, T4 d), (T1 *a, T2 *b, T3 *c, T4 *d), \
    (r->a = a, r->b = b, r->c = c, r->d = d), (*a = r->a, *b = r->b, *c = r->c, *d = r->d)
#define P5(T1, a, T2, b, T3, c, T4, d, T5, e) (T1 a, T2 b, T3 c, T4 d, T5 e), (T1 *a, T2 *b, T3 *c, T4 *d, T5 *e), \
    (r->a = a, r->b = b, r->c = c, r->d = d, r->e = e), (*a = r->a, *b = r->b, *c = r->c, *d = r->d, *e = r->e)
#define P6(T1, a, T2, b, T3, c, T4, d, T5, e, T6, f) (T1 a, T2 b, T3 c, T4 d, T5 e, T6 f), \
    (T1 *a, T2 *b, T3 *c, T4 *d, T5 *e, T6 *f), (r->a = a, r->b = b, r->c = c, r->d = d, r->e = e, r->f = f), \
    (*a = r->a, *b = r->b, *c = r->c, *d = r->d, *e = r->e, *f = r->f)
#define P7(T1, a, T2, b, T3, c, T4, d, T5, e, T6, f, T7, g) (T1 a, T2 b, T3 c, T4 d, T5 e, T6 f, T7 g), \
    (T1 *a, T2 *b, T3 *c, T4 *d, T5 *e, T6 *f, T7 *g), \
    (r->a = a, r->b = b, r->c = c, r->d = d, r->e = e, r->f = f, r->g = g), \
    (*a = r->a, *b = r->b, *c = r->c, *d = r->d, *e = r->e, *f = r->f, *g = r->g)

PAIR(MotorType, P1(int, motor_type))
PAIR(DcMotorParameter, P3(u16, nominal, u16, maxout, u16, thermal))
PAIR(DcMotorParameterEx, P3(u32, nominal, u32, maxout, u16, thermal))
PAIR(EcMotorParameter, P4(u16, nominal, u16, maxout, u16, thermal, u8, poles))
PAIR(EcMotorParameterEx, P4(u32, nominal, u32, maxout, u16, thermal, u8, poles))
PAIR(MotorParameter, P5(int, motor_type, u16, nominal, u16, maxout, u8, poles, u16, thermal))
PAIR(EncoderParameter, P2(u16, inc_res, int, sensor))
PAIR(SensorType, P1(int, sensor))
PAIR(IncEncoderParameter, P2(u32, inc_res, int, inc_inv))
PAIR(HallSensorParameter, P1(int, hall_inv))
PAIR(SsiAbsEncoderParameter, P4(u16, ssi_rate, u16, ssi_multi, u16, ssi_single, int, ssi_inv))
PAIR(SsiAbsEncoderParameterEx, P7(u16, ssi_rate, u16, ssi_multi, u16, ssi_single, u16, ssi_special, int, ssi_inv,
    u16, ssi_timeout, u16, ssi_powerup))
PAIR(MaxFollowingError, P1(u32, max_fe))
PAIR(MaxProfileVelocity, P1(u32, max_pv))
PAIR(MaxAcceleration, P1(u32, max_acc))
PAIR(PositionRegulatorGain, P3(u16, pos_p, u16, pos_i, u16, pos_d))
PAIR(PositionRegulatorFeedForward, P2(u16, pos_vff, u16, pos_aff))
PAIR(VelocityRegulatorGain, P2(u16, vel_p, u16, vel_i))
PAIR(VelocityRegulatorFeedForward, P2(u16, vel_vff, u16, vel_aff))
PAIR(CurrentRegulatorGain, P2(u16, cur_p, u16, cur_i))
PAIR(VelocityUnits, P2(int, vel_dim, int, vel_not))
PAIR(OperationMode, P1(signed char, mode))
PAIR(PositionProfile, P3(u32, pp_vel, u32, pp_acc, u32, pp_dec))
PAIR(VelocityProfile, P2(u32, pv_acc, u32, pv_dec))
PAIR(HomingParameter, P6(u32, hm_acc, u32, hm_switch, u32, hm_index, int, hm_offset, u16, hm_threshold, int, hm_position))
PAIR(MasterEncoderParameter, P5(u16, me_num, u16, me_den, u8, me_pol, u32, me_vel, u32, me_acc))
PAIR(StepDirectionParameter, P5(u16, sd_num, u16, sd_den, u8, sd_pol, u32, sd_vel, u32, sd_acc))
PAIR(PositionCompareParameter, P6(int, pc_op, int, pc_int, int, pc_dir, u16, pc_width, u16, pc_rep, u16, pc_pulse))
PAIR(PositionMarkerParameter, P2(int, pm_edge, int, pm_mode))
PAIR(RecorderParameter, P2(u16, rec_period, u16, rec_pre))

/* Commands that only set a flag or a value of the record. */
#define COMMAND(Name, BODY) int VCS_##Name(int h, u16 id, u32 *err) { NODE; BODY; return done(r); }
#define ACTIVATE(Mode, value) COMMAND(Activate##Mode, r->mode = (value))

ACTIVATE(ProfilePositionMode, 1)
ACTIVATE(ProfileVelocityMode, 3)
ACTIVATE(HomingMode, 6)
ACTIVATE(InterpolatedPositionMode, 7)
ACTIVATE(PositionMode, -1)
ACTIVATE(VelocityMode, -2)
ACTIVATE(CurrentMode, -3)
ACTIVATE(MasterEncoderMode, -4)
ACTIVATE(StepDirectionMode, -5)
COMMAND(DisablePositionWindow, r->pos_win_on = 0)
COMMAND(DisableVelocityWindow, r->vel_win_on = 0)
COMMAND(EnablePositionCompare, r->pc_on = 1)
COMMAND(DisablePositionCompare, r->pc_on = 0)
COMMAND(ResetPositionMarkerCounter, r->pm_count = 0)
COMMAND(DisableAllTriggers, r->triggers = 0)
COMMAND(DeactivateAllChannels, memset(r->ch, 0, sizeof r->ch))
COMMAND(Store, n->stored = n->r)
COMMAND(Restore, n->r = n->stored)

/* Connections */

int VCS_OpenDevice(const char *dev, const char *stack, const char *itf, const char *port, u32 *err)
{
    return open_conn(0, dev, stack, itf, port, err);
}

int VCS_OpenDeviceDlg(u32 *err)
{
    return open_conn(0, devices[0], stacks[0], interfaces[0], ports[0], err);
}

int VCS_OpenSubDevice(int h, const char *dev, const char *stack, u32 *err)
{
    CONN;
    return open_conn(h, dev, stack, c->itf, c->port, err);
}

int VCS_OpenSubDeviceDlg(int h, u32 *err)
{
    return VCS_OpenSubDevice(h, devices[0], stacks[0], err);
}

int VCS_CloseDevice(int h, u32 *err)
{
    CONN;
    if (c->parent) FAIL(E_HANDLE);
    close_conn(c);
    return 1;
}

int VCS_CloseSubDevice(int h, u32 *err)
{
    CONN;
    if (!c->parent) FAIL(E_HANDLE);
    close_conn(c);
    return 1;
}

int VCS_CloseAllSubDevices(int h, u32 *err)
{
    CONN;
    close_children(c->handle);
    return 1;
}

int VCS_CloseAllDevices(u32 *err)
{
    for (int i = 0; i < 64; i++)
        if (conns[i].handle) close_conn(&conns[i]);
    return 1;
}

int VCS_SetProtocolStackSettings(int h, u32 baud, u32 timeout, u32 *err)
{
    CONN;
    int offered = 0;
    for (const u32 *b = bauds; *b; b++) offered |= *b == baud;
    if (!offered) FAIL(E_PARAM);
    c->baud = baud;
    c->timeout = timeout;
    return 1;
}

int VCS_GetProtocolStackSettings(int h, u32 *baud, u32 *timeout, u32 *err)
{
    CONN;
    *baud = c->baud;
    *timeout = c->timeout;
    return 1;
}

int VCS_SetGatewaySettings(int h, u32 baud, u32 *err) { CONN; c->gateway = baud; return 1; }
int VCS_GetGatewaySettings(int h, u32 *baud, u32 *err) { CONN; *baud = c->gateway; return 1; }

int VCS_GetKeyHandle(const char *dev, const char *stack, const char *itf, const char *port, int *handle, u32 *err)
{
    for (int i = 0; i < 64; i++) {
        struct conn *c = &conns[i];
        if (c->handle && !c->parent && !strcmp(c->dev, dev) && !strcmp(c->stack, stack) && !strcmp(c->itf, itf)
            && !strcmp(c->port, port)) {
            *handle = c->handle;
            return 1;
        }
    }
    FAIL(E_HANDLE);
}

/* The "dialogs": no GUI, the first entries are taken as if confirmed. */
int VCS_FindDeviceCommunicationSettings(int *h, char *dev, char *stack, char *itf, char *port, u16 size,
    u32 *baud, u32 *timeout, u16 *id, int dialogMode, u32 *err)
{
    struct conn *c = conn_of(*h);
    if (!c && !(c = conn_of(VCS_OpenDeviceDlg(err)))) return 0;
    if (!put(dev, size, c->dev) || !put(stack, size, c->stack) || !put(itf, size, c->itf) || !put(port, size, c->port))
        FAIL(E_BUFFER);
    *h = c->handle;
    *baud = c->baud;
    *timeout = c->timeout;
    *id = 1;
    return 1;
}

int VCS_FindSubDeviceCommunicationSettings(int parent, int *h, char *dev, char *stack, u16 size, u32 *baud, u16 *id,
    int dialogMode, u32 *err)
{
    struct conn *c = conn_of(*h);
    if (!c || c->parent != parent) c = conn_of(VCS_OpenSubDeviceDlg(parent, err));
    if (!c) return 0;
    if (!put(dev, size, c->dev) || !put(stack, size, c->stack)) FAIL(E_BUFFER);
    *h = c->handle;
    *baud = c->baud;
    *id = 1;
    return 1;
}

/* Selections: the entry at index start, end is 1 at the last entry. */
static int select_name(const char **list, int start, char *sel, u16 size, int *end, u32 *err)
{
    int count = 0;
    while (list[count]) count++;
    if (start < 0 || start >= count) FAIL(E_INDEX);
    if (!put(sel, size, list[start])) FAIL(E_BUFFER);
    *end = start == count - 1;
    return 1;
}

int VCS_GetDeviceNameSelection(int start, char *sel, u16 size, int *end, u32 *err)
{
    return select_name(devices, start, sel, size, end, err);
}

int VCS_GetProtocolStackNameSelection(const char *dev, int start, char *sel, u16 size, int *end, u32 *err)
{
    if (!listed(devices, dev)) FAIL(E_NAME);
    return select_name(stacks, start, sel, size, end, err);
}

int VCS_GetInterfaceNameSelection(const char *dev, const char *stack, int start, char *sel, u16 size, int *end, u32 *err)
{
    if (!listed(devices, dev) || !listed(stacks, stack)) FAIL(E_NAME);
    return select_name(interfaces, start, sel, size, end, err);
}

int VCS_GetPortNameSelection(const char *dev, const char *stack, const char *itf, int start, char *sel, u16 size,
    int *end, u32 *err)
{
    if (!listed(devices, dev) || !listed(stacks, stack) || !listed(interfaces, itf)) FAIL(E_NAME);
    return select_name(ports, start, sel, size, end, err);
}

int VCS_GetBaudrateSelection(const char *dev, const char *stack, const char *itf, const char *port, int start,
    u32 *baud, int *end, u32 *err)
{
    if (!listed(devices, dev) || !listed(stacks, stack) || !listed(interfaces, itf) || !listed(ports, port))
        FAIL(E_NAME);
    int count = sizeof bauds / sizeof *bauds - 1;
    if (start < 0 || start >= count) FAIL(E_INDEX);
    *baud = bauds[start];
    *end = start == count - 1;
    return 1;
}

int VCS_GetDeviceName(int h, char *name, u16 size, u32 *err) { CONN; if (!put(name, size, c->dev)) FAIL(E_BUFFER); return 1; }
int VCS_GetProtocolStackName(int h, char *name, u16 size, u32 *err) { CONN; if (!put(name, size, c->stack)) FAIL(E_BUFFER); return 1; }
int VCS_GetInterfaceName(int h, char *name, u16 size, u32 *err) { CONN; if (!put(name, size, c->itf)) FAIL(E_BUFFER); return 1; }
int VCS_GetPortName(int h, char *name, u16 size, u32 *err) { CONN; if (!put(name, size, c->port)) FAIL(E_BUFFER); return 1; }

/* Initialization */

int VCS_GetDriverInfo(char *name, u16 nameSize, char *version, u16 versionSize, u32 *err)
{
    if (!put(name, nameSize, "libEposCmd.so (stand-in)") || !put(version, versionSize, "1.0.0")) FAIL(E_BUFFER);
    return 1;
}

int VCS_GetErrorInfo(u32 code, char *info, u16 size)
{
    if (code < E_NAME || code > E_FILE) return 0;
    return put(info, size, texts[code - E_NAME]);
}

int VCS_GetVersion(int h, u16 id, u16 *hardware, u16 *software, u16 *appNumber, u16 *appVersion, u32 *err)
{
    NODE;
    (void)r;
    *hardware = 0x0A10;
    *software = 0x0B20;
    *appNumber = 0x0C30;
    *appVersion = 0x0D40;
    return 1;
}

/* Controller gains */

int VCS_SetControllerGain(int h, u16 id, int controller, int gain, u64 value, u32 *err)
{
    NODE;
    if (controller < 0 || controller > 2 || gain < 0 || gain > 4) FAIL(E_PARAM);
    r->gains[controller][gain] = value;
    return done(r);
}

int VCS_GetControllerGain(int h, u16 id, int controller, int gain, u64 *value, u32 *err)
{
    NODE;
    if (controller < 0 || controller > 2 || gain < 0 || gain > 4) FAIL(E_PARAM);
    *value = r->gains[controller][gain];
    return 1;
}

/* Parameters and objects */

int VCS_SetObject(int h, u16 id, u16 index, u8 sub, u8 *data, u32 count, u32 *written, u32 *err)
{
    NODE;
    struct object *o = 0;
    if (count > 8) FAIL(E_PARAM);
    for (int i = 0; i < OBJECTS && !o; i++)
        if (r->objs[i].used && r->objs[i].index == index && r->objs[i].sub == sub) o = &r->objs[i];
    for (int i = 0; i < OBJECTS && !o; i++)
        if (!r->objs[i].used) o = &r->objs[i];
    if (!o) FAIL(E_BUFFER);
    o->used = 1;
    o->index = index;
    o->sub = sub;
    o->len = count;
    memcpy(o->data, data, count);
    *written = count;
    return done(r);
}

int VCS_GetObject(int h, u16 id, u16 index, u8 sub, u8 *data, u32 count, u32 *read, u32 *err)
{
    NODE;
    u8 bytes[8];
    u32 len;
    if (!obj_get(r, index, sub, bytes, &len)) FAIL(E_OBJECT);
    *read = len < count ? len : count;
    memcpy(data, bytes, *read);
    return 1;
}

int VCS_ExportParameter(int h, u16 id, const char *file, const char *binaryFile, const char *userId,
    const char *comment, int showDlg, int showMsg, u32 *err)
{
    NODE;
    FILE *f = fopen(file, "w");
    if (!f) FAIL(E_FILE);
    fprintf(f, "# node %d record, %s: %s\n", id, userId, comment);
    for (size_t i = 0; i < sizeof *r; i++)
        fprintf(f, "%02x%s", ((u8 *)r)[i], i % 32 == 31 ? "\n" : "");
    fclose(f);
    return 1;
}

int VCS_ImportParameter(int h, u16 id, const char *file, int showDlg, int showMsg, u32 *err)
{
    NODE;
    struct rec in;
    unsigned int byte;
    size_t i = 0;
    FILE *f = fopen(file, "r");
    if (!f) FAIL(E_FILE);
    fscanf(f, "#%*[^\n]");
    while (i < sizeof in && fscanf(f, "%2x", &byte) == 1) ((u8 *)&in)[i++] = byte;
    fclose(f);
    if (i != sizeof in) FAIL(E_FILE);
    *r = in;
    return done(r);
}

/* State machine */

int VCS_SetState(int h, u16 id, int state, u32 *err)
{
    NODE;
    if (state < DISABLED || state > FAULT) FAIL(E_PARAM);
    r->state = state;
    return done(r);
}

int VCS_GetState(int h, u16 id, int *state, u32 *err) { NODE; *state = r->state; return 1; }
int VCS_SetEnableState(int h, u16 id, u32 *err) { return VCS_SetState(h, id, ENABLED, err); }
int VCS_SetDisableState(int h, u16 id, u32 *err) { return VCS_SetState(h, id, DISABLED, err); }
int VCS_SetQuickStopState(int h, u16 id, u32 *err) { return VCS_SetState(h, id, QUICK_STOP, err); }
int VCS_GetEnableState(int h, u16 id, int *is, u32 *err) { NODE; *is = r->state == ENABLED; return 1; }
int VCS_GetDisableState(int h, u16 id, int *is, u32 *err) { NODE; *is = r->state == DISABLED; return 1; }
int VCS_GetQuickStopState(int h, u16 id, int *is, u32 *err) { NODE; *is = r->state == QUICK_STOP; return 1; }
int VCS_GetFaultState(int h, u16 id, int *is, u32 *err) { NODE; *is = r->state == FAULT; return 1; }
COMMAND(ClearFault, r->state = DISABLED; r->nerr = 0)
COMMAND(ResetDevice, r->state = DISABLED; r->velocity = r->target_velocity = 0; r->reached = 1)

int VCS_GetNbOfDeviceError(int h, u16 id, u8 *count, u32 *err) { NODE; *count = r->nerr; return 1; }

int VCS_GetDeviceErrorCode(int h, u16 id, u8 number, u32 *code, u32 *err)
{
    NODE;
    if (number < 1 || number > r->nerr) FAIL(E_INDEX);
    *code = r->errs[number - 1];
    return 1;
}

/* Motion: instant. A velocity above the maximal profile velocity faults the node. */

static int set_velocity(struct rec *r, int velocity, u32 *err)
{
    if ((u32)(velocity < 0 ? -(long)velocity : velocity) > r->max_pv) {
        r->state = FAULT;
        r->velocity = 0;
        if (r->nerr < ERRORS) r->errs[r->nerr++] = OVERSPEED_ERROR;
        done(r);
        FAIL(E_STATE);
    }
    r->velocity = velocity;
    r->reached = velocity == 0;
    return done(r);
}

static int move_to(struct rec *r, int position)
{
    r->position = r->target = position;
    r->reached = 1;
    return done(r);
}

int VCS_MoveToPosition(int h, u16 id, int target, int absolute, int immediately, u32 *err)
{
    ENABLED_NODE;
    return move_to(r, absolute ? target : r->position + target);
}

int VCS_GetTargetPosition(int h, u16 id, int *target, u32 *err) { NODE; *target = r->target; return 1; }
int VCS_HaltPositionMovement(int h, u16 id, u32 *err) { ENABLED_NODE; return move_to(r, r->position); }

int VCS_MoveWithVelocity(int h, u16 id, int velocity, u32 *err)
{
    ENABLED_NODE;
    r->target_velocity = velocity;
    return set_velocity(r, velocity, err);
}

int VCS_GetTargetVelocity(int h, u16 id, int *velocity, u32 *err) { NODE; *velocity = r->target_velocity; return 1; }

int VCS_HaltVelocityMovement(int h, u16 id, u32 *err)
{
    ENABLED_NODE;
    r->target_velocity = 0;
    return set_velocity(r, 0, err);
}

int VCS_EnablePositionWindow(int h, u16 id, u32 window, u16 time, u32 *err)
{
    NODE;
    r->pos_win = window;
    r->pos_win_time = time;
    r->pos_win_on = 1;
    return done(r);
}

int VCS_EnableVelocityWindow(int h, u16 id, u32 window, u16 time, u32 *err)
{
    NODE;
    r->vel_win = window;
    r->vel_win_time = time;
    r->vel_win_on = 1;
    return done(r);
}

int VCS_GetMovementState(int h, u16 id, int *reached, u32 *err) { NODE; *reached = r->reached; return 1; }
int VCS_GetPositionIs(int h, u16 id, int *v, u32 *err) { NODE; *v = r->position; return 1; }
int VCS_GetVelocityIs(int h, u16 id, int *v, u32 *err) { NODE; *v = r->velocity; return 1; }
int VCS_GetVelocityIsAveraged(int h, u16 id, int *v, u32 *err) { NODE; *v = r->velocity; return 1; }
int VCS_GetCurrentIs(int h, u16 id, short *v, u32 *err) { NODE; *v = (short)r->current; return 1; }
int VCS_GetCurrentIsEx(int h, u16 id, int *v, u32 *err) { NODE; *v = r->current; return 1; }
int VCS_GetCurrentIsAveraged(int h, u16 id, short *v, u32 *err) { NODE; *v = (short)r->current; return 1; }
int VCS_GetCurrentIsAveragedEx(int h, u16 id, int *v, u32 *err) { NODE; *v = r->current; return 1; }

int VCS_WaitForTargetReached(int h, u16 id, u32 timeout, u32 *err)
{
    NODE;
    if (!r->reached) FAIL(E_TIMEOUT);
    return 1;
}

/* Homing */

int VCS_FindHome(int h, u16 id, int method, u32 *err)
{
    ENABLED_NODE;
    r->homed = 1;
    return move_to(r, r->hm_position);
}

int VCS_StopHoming(int h, u16 id, u32 *err) { ENABLED_NODE; return done(r); }

int VCS_DefinePosition(int h, u16 id, int position, u32 *err)
{
    NODE;
    r->homed = 1;
    return move_to(r, position);
}

int VCS_WaitForHomingAttained(int h, u16 id, u32 timeout, u32 *err)
{
    NODE;
    if (!r->homed) FAIL(E_TIMEOUT);
    return 1;
}

int VCS_GetHomingState(int h, u16 id, int *attained, int *error, u32 *err)
{
    NODE;
    *attained = r->homed;
    *error = 0;
    return 1;
}

/* Interpolated position mode */

int VCS_SetIpmBufferParameter(int h, u16 id, u16 under, u16 over, u32 *err)
{
    NODE;
    r->ipm_under = under;
    r->ipm_over = over;
    return done(r);
}

int VCS_GetIpmBufferParameter(int h, u16 id, u16 *under, u16 *over, u32 *size, u32 *err)
{
    NODE;
    *under = r->ipm_under;
    *over = r->ipm_over;
    *size = IPM_SIZE;
    return 1;
}

COMMAND(ClearIpmBuffer, r->ipm_count = r->ipm_overflow = 0)
COMMAND(StopIpmTrajectory, r->ipm_running = 0)

int VCS_GetFreeIpmBufferSize(int h, u16 id, u32 *size, u32 *err) { NODE; *size = IPM_SIZE - r->ipm_count; return 1; }

int VCS_AddPvtValueToIpmBuffer(int h, u16 id, int position, int velocity, u8 time, u32 *err)
{
    NODE;
    if (r->ipm_count == IPM_SIZE) {
        r->ipm_overflow = 1;
        FAIL(E_BUFFER);
    }
    r->ipm_pos[r->ipm_count++] = position;
    return done(r);
}

int VCS_StartIpmTrajectory(int h, u16 id, u32 *err)
{
    ENABLED_NODE;
    for (int i = 0; i < r->ipm_count; i++) move_to(r, r->ipm_pos[i]);
    r->ipm_count = 0;
    return done(r);
}

int VCS_GetIpmStatus(int h, u16 id, int *running, int *underWarning, int *overWarning, int *velocityWarning,
    int *accelerationWarning, int *underError, int *overError, int *velocityError, int *accelerationError, u32 *err)
{
    NODE;
    *running = r->ipm_running;
    *underWarning = r->ipm_count < r->ipm_under;
    *overWarning = r->ipm_count > r->ipm_over;
    *overError = r->ipm_overflow;
    *velocityWarning = *accelerationWarning = *underError = *velocityError = *accelerationError = 0;
    return 1;
}

/* Position, velocity and current mode: must values become the actual values. */

int VCS_SetPositionMust(int h, u16 id, int must, u32 *err) { ENABLED_NODE; r->pos_must = must; return move_to(r, must); }
int VCS_GetPositionMust(int h, u16 id, int *must, u32 *err) { NODE; *must = r->pos_must; return 1; }

int VCS_SetVelocityMust(int h, u16 id, int must, u32 *err)
{
    ENABLED_NODE;
    r->vel_must = must;
    return set_velocity(r, must, err);
}

int VCS_GetVelocityMust(int h, u16 id, int *must, u32 *err) { NODE; *must = r->vel_must; return 1; }

int VCS_SetCurrentMustEx(int h, u16 id, int must, u32 *err)
{
    ENABLED_NODE;
    r->cur_must = r->current = must;
    return done(r);
}

int VCS_SetCurrentMust(int h, u16 id, short must, u32 *err) { return VCS_SetCurrentMustEx(h, id, must, err); }
int VCS_GetCurrentMust(int h, u16 id, short *must, u32 *err) { NODE; *must = (short)r->cur_must; return 1; }
int VCS_GetCurrentMustEx(int h, u16 id, int *must, u32 *err) { NODE; *must = r->cur_must; return 1; }

/* Analog setpoints: 0 position, 1 velocity, 2 current. Enabling takes the input's value at once. */

static int activate_setpoint(int h, u16 id, int which, u16 input, float scaling, int offset, u32 *err)
{
    NODE;
    if (input < 1 || input > ANALOGS) FAIL(E_INDEX);
    r->analog_sp[which] = (struct setpoint){ input, 1, 0, scaling, offset };
    return done(r);
}

static int deactivate_setpoint(int h, u16 id, int which, u16 input, u32 *err)
{
    NODE;
    if (!r->analog_sp[which].active || r->analog_sp[which].input != input) FAIL(E_PARAM);
    r->analog_sp[which].active = r->analog_sp[which].enabled = 0;
    return done(r);
}

static int enable_setpoint(int h, u16 id, int which, int enable, u32 *err)
{
    NODE;
    struct setpoint *s = &r->analog_sp[which];
    int value = (int)(r->analog[s->input] * s->scaling) + s->offset;
    if (!s->active) FAIL(E_STATE);
    s->enabled = enable;
    if (!enable) return done(r);
    if (which == 0) { r->pos_must = value; return move_to(r, value); }
    if (which == 1) { r->vel_must = value; return set_velocity(r, value, err); }
    r->cur_must = r->current = value;
    return done(r);
}

#define SETPOINT(Kind, which, OffsetType) \
    int VCS_ActivateAnalog##Kind##Setpoint(int h, u16 id, u16 input, float scaling, OffsetType offset, u32 *err) \
        { return activate_setpoint(h, id, which, input, scaling, offset, err); } \
    int VCS_DeactivateAnalog##Kind##Setpoint(int h, u16 id, u16 input, u32 *err) \
        { return deactivate_setpoint(h, id, which, input, err); } \
    int VCS_EnableAnalog##Kind##Setpoint(int h, u16 id, u32 *err) { return enable_setpoint(h, id, which, 1, err); } \
    int VCS_DisableAnalog##Kind##Setpoint(int h, u16 id, u32 *err) { return enable_setpoint(h, id, which, 0, err); }

SETPOINT(Position, 0, int)
SETPOINT(Velocity, 1, int)
SETPOINT(Current, 2, short)

/* I/O: each output is wired back to the input of the same number. */

int VCS_DigitalInputConfiguration(int h, u16 id, u16 nb, int cfg, int mask, int polarity, int execution, u32 *err)
{
    NODE;
    if (nb < 1 || nb > IOS) FAIL(E_INDEX);
    r->din_cfg[nb] = cfg;
    return done(r);
}

int VCS_DigitalOutputConfiguration(int h, u16 id, u16 nb, int cfg, int state, int mask, int polarity, u32 *err)
{
    NODE;
    if (nb < 1 || nb > IOS) FAIL(E_INDEX);
    r->dout_cfg[nb] = cfg;
    return done(r);
}

int VCS_AnalogInputConfiguration(int h, u16 id, u16 nb, int cfg, int execution, u32 *err)
{
    NODE;
    if (nb < 1 || nb > ANALOGS) FAIL(E_INDEX);
    r->ain_cfg[nb] = cfg + 1;
    return done(r);
}

int VCS_AnalogOutputConfiguration(int h, u16 id, u16 nb, int cfg, u32 *err)
{
    NODE;
    if (nb < 1 || nb > ANALOGS) FAIL(E_INDEX);
    r->aout_cfg[nb] = cfg + 1;
    return done(r);
}

int VCS_SetAllDigitalOutputs(int h, u16 id, u16 outputs, u32 *err)
{
    NODE;
    int bit = r->pm_input ? 1 << (r->pm_input - 1) : 0, was = r->outputs & bit, is = outputs & bit;
    r->outputs = outputs;
    if (r->pm_input && was != is && (r->pm_edge == 0 || (r->pm_edge == 1) == !!is) && r->pm_count < MARKS)
        r->pm_pos[r->pm_count++] = r->position;
    return done(r);
}

int VCS_GetAllDigitalOutputs(int h, u16 id, u16 *outputs, u32 *err) { NODE; *outputs = r->outputs; return 1; }
int VCS_GetAllDigitalInputs(int h, u16 id, u16 *inputs, u32 *err) { NODE; *inputs = r->outputs; return 1; }

int VCS_SetAnalogOutputVoltage(int h, u16 id, u16 nb, int value, u32 *err)
{
    NODE;
    if (nb < 1 || nb > ANALOGS) FAIL(E_INDEX);
    r->analog[nb] = value;
    return done(r);
}

int VCS_GetAnalogInputVoltage(int h, u16 id, u16 nb, int *value, u32 *err)
{
    NODE;
    if (nb < 1 || nb > ANALOGS) FAIL(E_INDEX);
    *value = r->analog[nb];
    return 1;
}

int VCS_SetAnalogOutput(int h, u16 id, u16 nb, u16 value, u32 *err) { return VCS_SetAnalogOutputVoltage(h, id, nb, value, err); }

int VCS_GetAnalogInput(int h, u16 id, u16 nb, u16 *value, u32 *err)
{
    int v;
    if (!VCS_GetAnalogInputVoltage(h, id, nb, &v, err)) return 0;
    *value = (u16)v;
    return 1;
}

int VCS_SetAnalogOutputState(int h, u16 id, int cfg, int value, u32 *err)
{
    NODE;
    for (int nb = 1; nb <= ANALOGS; nb++)
        if (r->aout_cfg[nb] == cfg + 1) return VCS_SetAnalogOutputVoltage(h, id, nb, value, err);
    FAIL(E_PARAM);
}

int VCS_GetAnalogInputState(int h, u16 id, int cfg, int *value, u32 *err)
{
    NODE;
    for (int nb = 1; nb <= ANALOGS; nb++)
        if (r->ain_cfg[nb] == cfg + 1) return VCS_GetAnalogInputVoltage(h, id, nb, value, err);
    FAIL(E_PARAM);
}

int VCS_ActivatePositionCompare(int h, u16 id, u16 output, int polarity, u32 *err)
{
    NODE;
    if (output < 1 || output > IOS) FAIL(E_INDEX);
    r->pc_output = output;
    r->pc_pol = polarity;
    return done(r);
}

int VCS_DeactivatePositionCompare(int h, u16 id, u16 output, u32 *err)
{
    NODE;
    if (!r->pc_output || r->pc_output != output) FAIL(E_PARAM);
    r->pc_output = r->pc_on = 0;
    return done(r);
}

int VCS_SetPositionCompareReferencePosition(int h, u16 id, int position, u32 *err)
{
    NODE;
    r->pc_ref = position;
    return done(r);
}

int VCS_ActivatePositionMarker(int h, u16 id, u16 input, int polarity, u32 *err)
{
    NODE;
    if (input < 1 || input > IOS) FAIL(E_INDEX);
    r->pm_input = input;
    r->pm_pol = polarity;
    return done(r);
}

int VCS_DeactivatePositionMarker(int h, u16 id, u16 input, u32 *err)
{
    NODE;
    if (!r->pm_input || r->pm_input != input) FAIL(E_PARAM);
    r->pm_input = 0;
    return done(r);
}

int VCS_ReadPositionMarkerCounter(int h, u16 id, u16 *count, u32 *err) { NODE; *count = r->pm_count; return 1; }

int VCS_ReadPositionMarkerCapturedPosition(int h, u16 id, u16 index, int *position, u32 *err)
{
    NODE;
    if (index < 1 || index > r->pm_count) FAIL(E_INDEX);
    *position = r->pm_pos[index - 1];
    return 1;
}

/* CAN: a sent frame is kept under its COB-ID; 0x700 + node id answers with the node's NMT state. */

static struct frame *frame_of(struct conn *c, u16 cob, int create)
{
    for (int i = 0; i < 16; i++)
        if (c->can[i].used && c->can[i].cob == cob) return &c->can[i];
    for (int i = 0; i < 16 && create; i++)
        if (!c->can[i].used) return &c->can[i];
    return 0;
}

int VCS_SendCanFrame(int h, u16 cob, u16 len, u8 *data, u32 *err)
{
    CONN;
    struct frame *f = frame_of(c, cob, 1);
    if (len > 8) FAIL(E_PARAM);
    if (!f) FAIL(E_BUFFER);
    *f = (struct frame){ 1, cob, len };
    memcpy(f->data, data, len);
    return 1;
}

static int answer_frame(int h, u16 cob, u16 len, u8 *data, u32 *err)
{
    CONN;
    struct frame *f = frame_of(c, cob, 0);
    for (int i = 0; i < 256 && !f; i++)
        if (nodes[i].handle == h && len > 0 && cob == 0x700 + nodes[i].id) {
            data[0] = nodes[i].r.nmt;
            return 1;
        }
    if (!f) FAIL(E_TIMEOUT);
    memcpy(data, f->data, len < f->len ? len : f->len);
    return 1;
}

int VCS_ReadCanFrame(int h, u16 cob, u16 len, u8 *data, u32 timeout, u32 *err)
{
    if (answer_frame(h, cob, len, data, err)) return 1;
    if (*err == E_TIMEOUT) usleep(timeout * 1000);
    return 0;
}

int VCS_RequestCanFrame(int h, u16 cob, u16 len, u8 *data, u32 *err) { return answer_frame(h, cob, len, data, err); }

int VCS_SendNmtService(int h, u16 id, int command, u32 *err)
{
    NODE;
    u8 frame[2] = { (u8)command, (u8)id };
    if (command == 1) r->nmt = NMT_OPERATIONAL;
    else if (command == 2) r->nmt = NMT_STOPPED;
    else if (command >= 128 && command <= 130) r->nmt = NMT_PRE_OPERATIONAL;
    else FAIL(E_PARAM);
    VCS_SendCanFrame(h, 0, 2, frame, err);
    return done(r);
}

/* Data recorder */

int VCS_EnableTrigger(int h, u16 id, int type, u32 *err)
{
    NODE;
    if (type < 0 || type > 3) FAIL(E_PARAM);
    r->triggers |= 1 << type;
    return done(r);
}

int VCS_ActivateChannel(int h, u16 id, u8 channel, u16 index, u8 sub, u8 size, u32 *err)
{
    NODE;
    u8 bytes[8];
    u32 len;
    if (channel < 1 || channel > CHANNELS) FAIL(E_INDEX);
    if (size != 1 && size != 2 && size != 4) FAIL(E_PARAM);
    if (!obj_get(r, index, sub, bytes, &len)) FAIL(E_OBJECT);
    r->ch[channel] = (struct channel){ index, sub, size };
    return done(r);
}

int VCS_StartRecorder(int h, u16 id, u32 *err)
{
    NODE;
    r->running = 1;
    r->triggered = r->total = 0;
    return 1;
}

int VCS_StopRecorder(int h, u16 id, u32 *err) { NODE; r->running = 0; return 1; }
int VCS_ForceTrigger(int h, u16 id, u32 *err) { NODE; r->triggered = 1; return 1; }
int VCS_IsRecorderRunning(int h, u16 id, int *running, u32 *err) { NODE; *running = r->running; return 1; }
int VCS_IsRecorderTriggered(int h, u16 id, int *triggered, u32 *err) { NODE; *triggered = r->triggered; return 1; }
int VCS_ReadChannelVectorSize(int h, u16 id, u32 *size, u32 *err) { NODE; *size = recorded(r); return 1; }

int VCS_ReadChannelDataVector(int h, u16 id, u8 channel, u8 *data, u32 size, u32 *err)
{
    NODE;
    if (channel < 1 || channel > CHANNELS || !r->ch[channel].size) FAIL(E_INDEX);
    int width = r->ch[channel].size;
    if (size < (u32)(recorded(r) * width)) FAIL(E_BUFFER);
    for (int i = 0; i < recorded(r); i++)
        memcpy(data + i * width, r->smp[channel][(oldest(r) + i) % SAMPLES], width);
    return 1;
}

int VCS_ShowChannelDataDlg(int h, u16 id, u32 *err) { NODE; print_channels(stdout, r); return 1; }

int VCS_ExportChannelDataToFile(int h, u16 id, const char *file, u32 *err)
{
    NODE;
    FILE *f = fopen(file, "w");
    if (!f) FAIL(E_FILE);
    print_channels(f, r);
    fclose(f);
    return 1;
}

/* The buffer holds, channel after channel, each channel's ring of SAMPLES samples as recorded. */
int VCS_ReadDataBuffer(int h, u16 id, u8 *data, u32 size, u32 *read, u16 *start, u16 *max, u16 *count, u32 *err)
{
    NODE;
    u32 used = 0;
    for (int c = 1; c <= CHANNELS; c++) {
        int bytes = SAMPLES * r->ch[c].size;
        if (used + bytes > size) FAIL(E_BUFFER);
        for (int i = 0; i < SAMPLES; i++)
            memcpy(data + used + i * r->ch[c].size, r->smp[c][i], r->ch[c].size);
        used += bytes;
    }
    *read = used;
    *start = oldest(r);
    *max = SAMPLES;
    *count = recorded(r);
    return 1;
}

int VCS_ExtractChannelDataVector(int h, u16 id, u8 channel, u8 *data, u32 size, u8 *vector, u32 vectorSize,
    u16 start, u16 max, u16 count, u32 *err)
{
    NODE;
    u32 offset = 0;
    if (channel < 1 || channel > CHANNELS || !r->ch[channel].size || !max) FAIL(E_INDEX);
    for (int c = 1; c < channel; c++) offset += max * r->ch[c].size;
    int width = r->ch[channel].size;
    if (offset + (u32)max * width > size || (u32)count * width > vectorSize || count > max) FAIL(E_BUFFER);
    for (int i = 0; i < count; i++)
        memcpy(vector + i * width, data + offset + ((start + i) % max) * width, width);
    return 1;
}
