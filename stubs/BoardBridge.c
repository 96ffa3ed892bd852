/*
 * Stand-in for BoardBridge.dll, the scanner's native library, which cannot be had here.
 * It is built with the project as libBoardBridge.so, which Mono loads for DllImport("BoardBridge.dll"),
 * and simulates one barcode scanner: found over HID, or over the serial port SCANNER_PORT when that
 * port is specified. The scanner keeps a table of parameters, answers the commands that
 * ScanClient sends, scans the bytes of the file named by BOARDBRIDGE_BARCODE when decoding
 * starts, and captures the binary PGM (P5) picture named by BOARDBRIDGE_PICTURE (NoImage without one).
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { VS, SUPERCOM, XML };                 /* SCANDEVICETYPE */
enum { ACK = 0x06, NAK = 0x15 };
#define SCANNER_PORT "COM3"
#define VERSION_TEXT "SimScanner FW V7.0.0"

static struct { const char *number, *name; int factory, low, high, value; } params[] = {
    { "0021", "Mode", 0x0000, 0x0000, 0x0002, 0x0000 },   /* scan mode: 0 trigger, 2 continuous */
    { "CA2", "XSize", 0x0014, 0x0001, 0x0280, 0x0014 },
};
#define PARAM_COUNT ((int)(sizeof(params) / sizeof(params[0])))

typedef struct { unsigned char *bytes; size_t len, pos; } queue;
static queue answer, data;                  /* command answers (BreReadW), scanned data (BreRead) */
static pthread_mutex_t queue_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_mutex_t device_lock = PTHREAD_MUTEX_INITIALIZER;
static int found, found_type;

static void push(queue *q, const void *bytes, size_t len)
{
    if (q->pos == q->len)
        q->pos = q->len = 0;
    q->bytes = realloc(q->bytes, q->len + len);
    memcpy(q->bytes + q->len, bytes, len);
    q->len += len;
}

static void push_text(const char *text, char end)
{
    push(&answer, text, strlen(text));
    push(&answer, &end, 1);
}

static unsigned char *read_file(const char *variable, size_t *len)
{
    const char *path = getenv(variable);
    FILE *f = path ? fopen(path, "rb") : NULL;
    unsigned char *bytes = NULL;
    size_t n;
    *len = 0;
    if (!f)
        return NULL;
    bytes = malloc(4096);
    while ((n = fread(bytes + *len, 1, 4096, f)) > 0) {
        *len += n;
        bytes = realloc(bytes, *len + 4096);
    }
    fclose(f);
    return bytes;
}

/* Next number of a PGM header, past white space and comments. */
static long pgm_number(const unsigned char *p, size_t len, size_t *i)
{
    long value = -1;
    while (*i < len && (p[*i] == '#' || p[*i] <= ' '))
        if (p[(*i)++] == '#')
            while (*i < len && p[*i] != '\n')
                (*i)++;
    while (*i < len && p[*i] >= '0' && p[*i] <= '9')
        value = (value < 0 ? 0 : value * 10) + (p[(*i)++] - '0');
    return value;
}

static void capture(void)
{
    size_t len, i = 2;
    unsigned char *pgm = read_file("BOARDBRIDGE_PICTURE", &len);
    long width = -1, height = -1, maxval = -1;
    char text[64];
    if (pgm && len > 2 && pgm[0] == 'P' && pgm[1] == '5') {
        width = pgm_number(pgm, len, &i);
        height = pgm_number(pgm, len, &i);
        maxval = pgm_number(pgm, len, &i);
        i++;
    }
    if (width <= 0 || height <= 0 || maxval <= 0 || maxval > 255 || len < i + width * height) {
        push_text("NoImage_0_0_", ACK);
    } else {
        snprintf(text, sizeof text, "Image_%ld_%ld_", width, height);
        push_text(text, ACK);
        push(&data, pgm + i, width * height);
    }
    free(pgm);
}

static int find_param(const char *number)
{
    for (int i = 0; i < PARAM_COUNT; i++)
        if (strcmp(params[i].number, number) == 0)
            return i;
    return -1;
}

/* <number> <D|H> <4-digit value>: store the value. */
static void write_param(char *body, size_t len)
{
    char *end;
    int p = -1;
    long value = 0;
    if (len > 5 && (body[len - 5] == 'D' || body[len - 5] == 'H')) {
        value = strtol(body + len - 4, &end, body[len - 5] == 'D' ? 10 : 16);
        body[len - 5] = '\0';
        if (*end == '\0' && value >= 0)
            p = find_param(body);
    }
    if (p >= 0)
        params[p].value = (int)value;
    push_text("", p >= 0 ? ACK : NAK);
}

/* <number> H <^|?|*>: answer the default, current value or range. */
static void read_param(char *body, size_t len)
{
    char text[64], which = len > 2 ? body[len - 1] : 0;
    int p = -1;
    if (len > 2 && body[len - 2] == 'H') {
        body[len - 2] = '\0';
        p = find_param(body);
    }
    if (p < 0 || (which != '^' && which != '?' && which != '*')) {
        push_text("", NAK);
        return;
    }
    if (which == '*')
        snprintf(text, sizeof text, "ST,%s = %X-%XH\r!", params[p].name, params[p].low, params[p].high);
    else
        snprintf(text, sizeof text, "ST,%s = %04XH\r!", params[p].name, which == '^' ? params[p].factory : params[p].value);
    push_text(text, ACK);
}

/* A command: 0x16 <letter> 0x0D <body> <end>. */
static void command(const uint16_t *units, int count)
{
    char cmd[256];
    size_t n = count < (int)sizeof cmd ? (size_t)count : sizeof cmd - 1, len;
    for (size_t i = 0; i < n; i++)
        cmd[i] = units[i] < 0x80 ? (char)units[i] : '?';
    cmd[n] = '\0';
    if (n < 4 || cmd[0] != 0x16 || cmd[2] != 0x0D) {
        push_text("", NAK);
        return;
    }
    len = n - 4;
    char letter = cmd[1], end = cmd[n - 1], *body = cmd + 3;
    body[len] = '\0';
    if (letter == 'V' && end == '!' && len == 0) {
        push_text(VERSION_TEXT, ACK);
    } else if (letter == 'F' && end == '.' && len == 0) {
        for (int i = 0; i < PARAM_COUNT; i++)
            params[i].value = params[i].factory;
        push_text("", ACK);
    } else if (letter == 'M' && end == '.') {
        write_param(body, len);
    } else if (letter == 'Q' && end == '!') {
        read_param(body, len);
    } else if (letter == 'T' && end == '!' && len == 0) {
        size_t size;
        unsigned char *barcode = read_file("BOARDBRIDGE_BARCODE", &size);
        push_text("", ACK);
        if (size > 0)
            push(&data, barcode, size);
        free(barcode);
    } else if (letter == 'U' && end == '!' && len == 0) {
        push_text("", ACK);
    } else if (letter == 'I' && end == '!' && len == 1 && (body[0] == 0x03 || body[0] == 0x04)) {
        capture();
    } else {
        push_text("", NAK);
    }
}

/* Copies what is queued, up to len bytes; 0 when nothing comes. */
static int pop(queue *q, unsigned char *buf, int len)
{
    int n = (int)(q->len - q->pos) < len ? (int)(q->len - q->pos) : len;
    if (n > 0)
        memcpy(buf, q->bytes + q->pos, n);
    q->pos += n;
    return n;
}

int BreOpen(int ignoreVS, int ignoreHID, int deviceInsertDelay)
{
    return 1;
}

void BreClose(void)
{
    pthread_mutex_lock(&queue_lock);
    found = 0;
    answer.pos = answer.len = data.pos = data.len = 0;
    pthread_mutex_unlock(&queue_lock);
}

int BreFindDevice(int baudRate, void *mainWndHandle, int ignoreCOM1, int ignoreHID, int ignoreVS,
                  int useSpecifyCOM, const uint16_t *specifyCOM)
{
    char port[16] = "";
    for (int i = 0; specifyCOM && specifyCOM[i] && i < 15; i++)
        port[i] = (char)specifyCOM[i];
    pthread_mutex_lock(&queue_lock);
    if (useSpecifyCOM) {
        found = strcmp(port, SCANNER_PORT) == 0;
        found_type = SUPERCOM;
    } else {
        found = !ignoreHID;
        found_type = VS;
    }
    pthread_mutex_unlock(&queue_lock);
    return found;
}

int BreGetDeviceType(int device)
{
    return device >= 0 && device < found ? found_type : -1;
}

int BreGetDeviceNumByType(int deviceType)
{
    return found && found_type == deviceType ? found : 0;
}

int BreWriteW(int device, const uint16_t *buf, int charCount)
{
    if (device < 0 || device >= found)
        return -1;
    pthread_mutex_lock(&queue_lock);
    command(buf, charCount);
    pthread_mutex_unlock(&queue_lock);
    return charCount;
}

int BreWrite(int device, const unsigned char *buf, int len)
{
    uint16_t units[256];
    int n = len < 256 ? len : 256;
    for (int i = 0; i < n; i++)
        units[i] = buf[i];
    return BreWriteW(device, units, n) < 0 ? -1 : len;
}

int BreReadW(int device, uint16_t *buf, int charCount, int timeout)
{
    unsigned char bytes[256];
    int n;
    if (device < 0 || device >= found)
        return 0;
    pthread_mutex_lock(&queue_lock);
    n = pop(&answer, bytes, charCount < 256 ? charCount : 256);
    pthread_mutex_unlock(&queue_lock);
    for (int i = 0; i < n; i++)
        buf[i] = bytes[i];
    return n;
}

int BreRead(int device, unsigned char *buf, int len, int timeout)
{
    int n;
    if (device < 0 || device >= found)
        return 0;
    pthread_mutex_lock(&queue_lock);
    n = pop(&data, buf, len);
    pthread_mutex_unlock(&queue_lock);
    return n;
}

int BreLockDevice(void)
{
    return pthread_mutex_lock(&device_lock) == 0;
}

int BreUnlockDevice(void)
{
    return pthread_mutex_unlock(&device_lock) == 0;
}
