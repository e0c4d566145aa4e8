/*
 * Stand-in for GaldaRa32.dll, the native library through which GaldaRa reaches
 * Dante devices. The real library and the devices can't be had here: this one
 * plays both. The devices are read from the file named by GALDARA_DEVICES, one a
 * line: "name rx tx model firmware software ip speed" (# starts a comment). All
 * their state lives in memory behind one mutex; there is no network. Messages go
 * to the main window as Mono's Windows Forms on X11 takes a posted message: a
 * ClientMessage of the atom "_SWF_PostMessageAtom".
 */
#include <X11/Xlib.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

#define MAX_DEV 100
#define MAX_CH 256
#define MAX_FLOW 32
#define MAX_FLOW_CH 8
#define NAME_LEN 32

/* DanteRouteForm's msg_DANTE_* */
#define MSG_DEVDEL 2026
#define MSG_DEVACT 2027
#define MSG_DEVRXROUT 2028
#define MSG_DEVTXNAME 2029
#define MSG_DEVREBOOT 2030
#define MSG_DEVCLRCFG 2031
#define MSG_DEVNET 2032
#define MSG_DEVTXFLOW 2033
#define MSG_UPGRADE 2034

/* the field order of TDante_Network */
typedef struct {
    uint32_t masterStatic, masterIP, masterMask, masterGate, masterDNS, masterSpeed;
    uint32_t slaveStatic, slaveIP, slaveMask, slaveGate, slaveDNS, slaveSpeed;
    uint32_t redundant, encoding, enclst[5], samplerate;
} TDante_Network;

typedef struct {
    int no;
    unsigned char mask[MAX_CH / 8];
} Flow;

typedef struct {
    /* from the file */
    char key[NAME_LEN];
    int rx, tx;
    char model[NAME_LEN], firmware[NAME_LEN], software[NAME_LEN];
    uint32_t ip, speed;
    /* state */
    uint32_t id;
    int present;
    char name[NAME_LEN];
    char rxname[MAX_CH][NAME_LEN];
    char txname[MAX_CH][NAME_LEN];
    char subch[MAX_CH][NAME_LEN];
    char subdev[MAX_CH][NAME_LEN];
    Flow flow[MAX_FLOW];
    int nflow;
    TDante_Network net;
} Dev;

static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;
static Dev devs[MAX_DEV];
static int ndev;
static int loaded;
static struct timespec file_mtime;
static Window mainwnd;
static Display *dpy;
static int watching;

/* ---- posting ---------------------------------------------------------- */

static void post(int msg, uint32_t id, long lparam)
{
    XEvent ev;

    if (!mainwnd)
        return;
    if (!dpy && !(dpy = XOpenDisplay(NULL)))
        return;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = mainwnd;
    ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)mainwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = (long)id;
    ev.xclient.data.l[3] = lparam;
    XSendEvent(dpy, mainwnd, False, NoEventMask, &ev);
    XFlush(dpy);
}

/* ---- devices ---------------------------------------------------------- */

static void copy_name(char *dst, const char *src)
{
    size_t n = strnlen(src, NAME_LEN - 1);

    memmove(dst, src, n);
    dst[n] = 0;
}

static int out_str(const char *s, char *buf, int len)
{
    if (!buf || len <= 0)
        return -1;
    snprintf(buf, (size_t)len, "%s", s);
    return (int)strlen(buf);
}

static void fresh(Dev *d)
{
    int i;
    uint32_t cd = d->ip & 0xffff0000u;

    copy_name(d->name, d->key);
    for (i = 0; i < MAX_CH; i++) {
        snprintf(d->rxname[i], NAME_LEN, "%02d", i + 1);
        snprintf(d->txname[i], NAME_LEN, "%02d", i + 1);
        d->subch[i][0] = d->subdev[i][0] = 0;
    }
    d->nflow = 0;
    memset(&d->net, 0, sizeof d->net);
    d->net.masterIP = d->ip;
    d->net.masterMask = 0x0000ffffu;        /* 255.255.0.0 */
    d->net.masterSpeed = d->speed;
    d->net.slaveIP = 172u | (31u << 8) | cd; /* 172.31.c.d */
    d->net.slaveMask = 0x0000ffffu;
    d->net.encoding = 24;
    d->net.enclst[0] = 16;
    d->net.enclst[1] = 24;
    d->net.enclst[2] = 32;
    d->net.samplerate = 48000;
}

static Dev *find(uint32_t id)
{
    int i;

    for (i = 0; i < ndev; i++)
        if (devs[i].present && devs[i].id == id)
            return &devs[i];
    return NULL;
}

static Dev *find_name(const char *name)
{
    int i;

    for (i = 0; i < ndev; i++)
        if (devs[i].present && strcmp(devs[i].name, name) == 0)
            return &devs[i];
    return NULL;
}

static int tx_no(const Dev *d, const char *chname)
{
    int i;

    for (i = 0; i < d->tx; i++) {
        char origin[NAME_LEN];

        snprintf(origin, NAME_LEN, "%02d", i + 1);
        if (strcmp(d->txname[i], chname) == 0 || strcmp(origin, chname) == 0)
            return i;
    }
    return -1;
}

/* every other device that subscribes to a device of this name is told */
static void notify_subscribers(const char *name, const Dev *self)
{
    int i, ch;

    for (i = 0; i < ndev; i++) {
        Dev *d = &devs[i];

        if (!d->present || d == self)
            continue;
        for (ch = 0; ch < d->rx; ch++) {
            if (d->subch[ch][0] && strcmp(d->subdev[ch], name) == 0) {
                post(MSG_DEVRXROUT, d->id, 0);
                break;
            }
        }
    }
}

static uint32_t parse_ip(const char *s)
{
    unsigned a = 0, b = 0, c = 0, d = 0;

    sscanf(s, "%u.%u.%u.%u", &a, &b, &c, &d);
    return (a & 0xff) | ((b & 0xff) << 8) | ((c & 0xff) << 16) | ((d & 0xff) << 24);
}

static void load(void)
{
    const char *fn = getenv("GALDARA_DEVICES");
    FILE *f = fn ? fopen(fn, "r") : NULL;
    int seen[MAX_DEV] = {0};
    int appeared[MAX_DEV] = {0};
    char line[512];
    int i;

    memset(&file_mtime, 0, sizeof file_mtime);
    if (f) {
        struct stat st;

        if (fstat(fileno(f), &st) == 0)
            file_mtime = st.st_mtim;
        while (fgets(line, sizeof line, f)) {
            char name[NAME_LEN], model[NAME_LEN], firm[NAME_LEN], soft[NAME_LEN], ip[NAME_LEN];
            unsigned speed;
            int rx, tx;
            char *hash = strchr(line, '#');
            Dev *d = NULL;

            if (hash)
                *hash = 0;
            if (sscanf(line, "%31s %d %d %31s %31s %31s %31s %u", name, &rx, &tx,
                       model, firm, soft, ip, &speed) != 8)
                continue;
            for (i = 0; i < ndev; i++)
                if (strcmp(devs[i].key, name) == 0)
                    d = &devs[i];
            if (!d) {
                if (ndev >= MAX_DEV)
                    continue;
                d = &devs[ndev];
                memset(d, 0, sizeof *d);
                d->id = (uint32_t)++ndev;
                copy_name(d->key, name);
            }
            i = (int)(d - devs);
            seen[i] = 1;
            if (d->present)
                continue;
            d->rx = rx < 0 ? 0 : rx > MAX_CH ? MAX_CH : rx;
            d->tx = tx < 0 ? 0 : tx > MAX_CH ? MAX_CH : tx;
            copy_name(d->model, model);
            copy_name(d->firmware, firm);
            copy_name(d->software, soft);
            d->ip = parse_ip(ip);
            d->speed = speed;
            fresh(d);
            d->present = 1;
            appeared[i] = 1;
        }
        fclose(f);
    }
    for (i = 0; i < ndev; i++) {
        if (appeared[i]) {
            post(MSG_DEVACT, devs[i].id, 0);
            notify_subscribers(devs[i].name, &devs[i]);
        } else if (devs[i].present && !seen[i]) {
            devs[i].present = 0;
            post(MSG_DEVDEL, devs[i].id, 0);
            notify_subscribers(devs[i].name, &devs[i]);
        }
    }
}

static void enter(void)
{
    pthread_mutex_lock(&mtx);
    if (!loaded) {
        loaded = 1;
        load();
    }
}

static void leave(void)
{
    pthread_mutex_unlock(&mtx);
}

static void *watch_thread(void *arg)
{
    (void)arg;
    for (;;) {
        const char *fn;
        struct stat st;

        sleep(1);
        enter();
        fn = getenv("GALDARA_DEVICES");
        if (mainwnd && fn && stat(fn, &st) == 0 &&
            (st.st_mtim.tv_sec != file_mtime.tv_sec || st.st_mtim.tv_nsec != file_mtime.tv_nsec))
            load();
        leave();
    }
    return NULL;
}

typedef struct {
    uint32_t id;
    char file[1024];
} Job;

/* a reboot: the device is gone about a second and comes back */
static void *reset_thread(void *arg)
{
    Job *job = arg;

    sleep(1);
    enter();
    post(MSG_DEVREBOOT, job->id, 1);
    post(MSG_DEVACT, job->id, 0);
    leave();
    free(job);
    return NULL;
}

static void *upgrade_thread(void *arg)
{
    Job *job = arg;
    int pc;

    for (pc = 0; pc <= 100; pc += 20) {
        usleep(200 * 1000);
        enter();
        if (pc == 100) {
            Dev *d = find(job->id);
            FILE *f = fopen(job->file, "r");
            char line[NAME_LEN] = "";

            if (f) {
                if (fgets(line, sizeof line, f))
                    line[strcspn(line, "\r\n")] = 0;
                fclose(f);
            }
            if (d && line[0])
                copy_name(d->firmware, line);
        }
        post(MSG_UPGRADE, job->id, pc);
        leave();
    }
    free(job);
    return NULL;
}

static void start(void *(*fn)(void *), Job *job)
{
    pthread_t t;

    if (pthread_create(&t, NULL, fn, job) == 0)
        pthread_detach(t);
    else
        free(job);
}

static int valid_name(const char *s)
{
    size_t n = s ? strlen(s) : 0;

    return n >= 1 && n < NAME_LEN;
}

/* ---- the library ------------------------------------------------------ */

EXPORT int GetDanteDeviceID(uint32_t *ids, int bufLen)
{
    int i, n = 0;

    enter();
    for (i = 0; i < ndev && n < bufLen / 4; i++)
        if (devs[i].present)
            ids[n++] = devs[i].id;
    leave();
    return n;
}

EXPORT void SetDanteMainWnd(void *hwnd)
{
    enter();
    mainwnd = (Window)(uintptr_t)hwnd;
    if (mainwnd && !watching) {
        pthread_t t;

        if (pthread_create(&t, NULL, watch_thread, NULL) == 0) {
            pthread_detach(t);
            watching = 1;
        }
    }
    leave();
}

EXPORT int UpdateDanteDevice(void)
{
    int i, n = 0;

    enter();
    load();
    for (i = 0; i < ndev; i++)
        n += devs[i].present;
    leave();
    return n;
}

EXPORT int GetDanteDeviceName(uint32_t id, char *buf, int len)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)))
        r = out_str(d->name, buf, len);
    leave();
    return r;
}

EXPORT int SetDanteDeviceName(uint32_t id, const char *name)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && valid_name(name)) {
        char old[NAME_LEN];

        copy_name(old, d->name);
        copy_name(d->name, name);
        post(MSG_DEVACT, id, 0);
        notify_subscribers(old, d);
        notify_subscribers(d->name, d);
        r = 1;
    }
    leave();
    return r;
}

EXPORT int GetDanteDevRtxNum(uint32_t id, int tx)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)))
        r = tx ? d->tx : d->rx;
    leave();
    return r;
}

EXPORT int GetDanteDevRtxName(uint32_t id, int tx, int ch, char *buf, int len)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && ch >= 0 && ch < (tx ? d->tx : d->rx))
        r = out_str(tx ? d->txname[ch] : d->rxname[ch], buf, len);
    leave();
    return r;
}

EXPORT int GetDanteDevTxOriginName(uint32_t id, int ch, char *buf, int len)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && ch >= 0 && ch < d->tx) {
        char origin[NAME_LEN];

        snprintf(origin, NAME_LEN, "%02d", ch + 1);
        r = out_str(origin, buf, len);
    }
    leave();
    return r;
}

EXPORT int SetDanteDevRtxName(uint32_t id, int tx, int ch, const char *name)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && ch >= 0 && ch < (tx ? d->tx : d->rx) && valid_name(name)) {
        copy_name(tx ? d->txname[ch] : d->rxname[ch], name);
        if (tx) {
            post(MSG_DEVTXNAME, id, 0);
            notify_subscribers(d->name, d);
        } else {
            post(MSG_DEVRXROUT, id, 0);
        }
        r = 1;
    }
    leave();
    return r;
}

EXPORT int SetRxCh_Subscribe(uint32_t id, int ch, const char *txdev, int txch)
{
    Dev *d, *src;
    int r = -1;

    enter();
    if ((d = find(id)) && ch >= 0 && ch < d->rx) {
        if (!txdev || !txdev[0]) {
            d->subch[ch][0] = d->subdev[ch][0] = 0;
            r = 1;
        } else if ((src = find_name(txdev)) && txch >= 0 && txch < src->tx) {
            copy_name(d->subch[ch], src->txname[txch]);
            copy_name(d->subdev[ch], src->name);
            r = 1;
        }
        if (r == 1)
            post(MSG_DEVRXROUT, id, 0);
    }
    leave();
    return r;
}

EXPORT int GetRxCh_Subscribe(uint32_t id, int ch, char *buf, int len)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && ch >= 0 && ch < d->rx) {
        char s[2 * NAME_LEN + 1] = "";

        if (d->subch[ch][0])
            snprintf(s, sizeof s, "%s@%s", d->subch[ch], d->subdev[ch]);
        r = out_str(s, buf, len);
    }
    leave();
    return r;
}

EXPORT int GetRxCh_Status(uint32_t id, int ch)
{
    Dev *d, *src;
    int r = -1;

    enter();
    if ((d = find(id)) && ch >= 0 && ch < d->rx) {
        if (!d->subch[ch][0])
            r = 0;
        else if ((src = find_name(d->subdev[ch])) && tx_no(src, d->subch[ch]) >= 0)
            r = 0x09;
        else
            r = 0x10;
    }
    leave();
    return r;
}

/* the unicast flows of a device: one for each other device that subscribes to it */
static int unicast_num(const Dev *src)
{
    int i, ch, n = 0;

    for (i = 0; i < ndev; i++) {
        const Dev *d = &devs[i];

        if (!d->present || d == src)
            continue;
        for (ch = 0; ch < d->rx; ch++) {
            if (d->subch[ch][0] && strcmp(d->subdev[ch], src->name) == 0) {
                n++;
                break;
            }
        }
    }
    return n;
}

EXPORT int GetTxMulticastNum(uint32_t id, uint32_t *buf, int n)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id))) {
        if (n > 0)
            buf[0] = MAX_FLOW;
        if (n > 1)
            buf[1] = MAX_FLOW_CH;
        r = d->nflow + unicast_num(d);
    }
    leave();
    return r;
}

EXPORT int GetTxMulticast(uint32_t id, int idx, unsigned char *mask, int len)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && idx >= 0 && idx < d->nflow + unicast_num(d)) {
        r = 0;
        if (idx < d->nflow) {
            r = len < (int)sizeof d->flow[idx].mask ? len : (int)sizeof d->flow[idx].mask;
            memcpy(mask, d->flow[idx].mask, (size_t)r);
        }
    }
    leave();
    return r;
}

EXPORT int GetTxMulticastName(uint32_t id, int idx, char *buf, int len)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && idx >= 0 && idx < d->nflow + unicast_num(d)) {
        char s[16] = "";

        if (idx < d->nflow)
            snprintf(s, sizeof s, "%d", d->flow[idx].no);
        r = out_str(s, buf, len);
    }
    leave();
    return r;
}

EXPORT int AddTxMulticast(uint32_t id, const unsigned char *mask, int len)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && d->nflow + unicast_num(d) < MAX_FLOW) {
        Flow fl;
        int ch, i, n = 0;

        memset(&fl, 0, sizeof fl);
        for (ch = 0; ch < d->tx && ch / 8 < len; ch++) {
            if (mask[ch / 8] & (1 << (ch % 8))) {
                fl.mask[ch / 8] |= (unsigned char)(1 << (ch % 8));
                n++;
            }
        }
        if (n > 0 && n <= MAX_FLOW_CH) {
            /* the lowest free number */
            for (fl.no = 1;; fl.no++) {
                for (i = 0; i < d->nflow && d->flow[i].no != fl.no; i++)
                    ;
                if (i == d->nflow)
                    break;
            }
            d->flow[d->nflow++] = fl;
            post(MSG_DEVTXFLOW, id, 0);
            r = fl.no;
        }
    }
    leave();
    return r;
}

EXPORT int DelTxMulticast(uint32_t id, const char *name)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id))) {
        int i;

        r = 0;
        for (i = 0; i < d->nflow; i++) {
            char s[16];

            snprintf(s, sizeof s, "%d", d->flow[i].no);
            if (name && strcmp(s, name) == 0) {
                memmove(&d->flow[i], &d->flow[i + 1], (size_t)(d->nflow - i - 1) * sizeof(Flow));
                d->nflow--;
                post(MSG_DEVTXFLOW, id, 0);
                r = 1;
                break;
            }
        }
    }
    leave();
    return r;
}

EXPORT int GetDanteNetInfo(uint32_t id, void *buf, int len)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && len > 0) {
        r = len < (int)sizeof d->net ? len : (int)sizeof d->net;
        memcpy(buf, &d->net, (size_t)r);
    }
    leave();
    return r;
}

EXPORT int SetDanteNetInfo(uint32_t id, const void *buf, int len)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && len >= (int)sizeof(TDante_Network)) {
        const TDante_Network *n = buf;

        d->net.masterStatic = n->masterStatic;
        d->net.masterIP = n->masterIP;
        d->net.masterMask = n->masterMask;
        d->net.masterGate = n->masterGate;
        d->net.masterDNS = n->masterDNS;
        d->net.slaveStatic = n->slaveStatic;
        d->net.slaveIP = n->slaveIP;
        d->net.slaveMask = n->slaveMask;
        d->net.slaveGate = n->slaveGate;
        d->net.slaveDNS = n->slaveDNS;
        post(MSG_DEVNET, id, 0);
        r = 1;
    }
    leave();
    return r;
}

EXPORT int SetDanteRedundant(uint32_t id, int val)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id))) {
        d->net.redundant = val ? 1 : 0;
        d->net.slaveSpeed = val ? d->net.masterSpeed : 0;
        post(MSG_DEVNET, id, 0);
        r = 1;
    }
    leave();
    return r;
}

EXPORT int SetDanteEncoding(uint32_t id, int val)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id)) && val > 0) {
        int i;

        for (i = 0; i < 5; i++) {
            if (d->net.enclst[i] == (uint32_t)val) {
                d->net.encoding = (uint32_t)val;
                post(MSG_DEVNET, id, 0);
                r = 1;
                break;
            }
        }
    }
    leave();
    return r;
}

EXPORT int ClearDanteConfig(uint32_t id, int val)
{
    Dev *d;
    int r = -1;

    (void)val;
    enter();
    if ((d = find(id))) {
        char old[NAME_LEN];

        copy_name(old, d->name);
        fresh(d);
        post(MSG_DEVCLRCFG, id, 1);
        notify_subscribers(old, d);
        notify_subscribers(d->name, d);
        r = 1;
    }
    leave();
    return r;
}

EXPORT int SysResetDante(uint32_t id, int val)
{
    int r = -1;

    (void)val;
    enter();
    if (find(id)) {
        Job *job = calloc(1, sizeof *job);

        if (job) {
            job->id = id;
            start(reset_thread, job);
            r = 1;
        }
    }
    leave();
    return r;
}

EXPORT int GetDanteVerInfo(uint32_t id, int len, char *soft, char *firm, char *manuf,
                           char *model, char *mid)
{
    Dev *d;
    int r = -1;

    enter();
    if ((d = find(id))) {
        out_str(d->software, soft, len);
        out_str(d->firmware, firm, len);
        out_str("", manuf, len);
        out_str(d->model, model, len);
        out_str("", mid, len);
        r = 1;
    }
    leave();
    return r;
}

EXPORT int UpgradeDanteDevice(uint32_t id, const char *file)
{
    int r = -1;
    FILE *f;

    enter();
    if (find(id) && file && (f = fopen(file, "r"))) {
        int c = fgetc(f);

        fclose(f);
        if (c != EOF) {
            Job *job = calloc(1, sizeof *job);

            if (job) {
                job->id = id;
                snprintf(job->file, sizeof job->file, "%s", file);
                start(upgrade_thread, job);
                r = 1;
            }
        }
    }
    leave();
    return r;
}
