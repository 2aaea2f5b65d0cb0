/* Stand-in for the terminal's device drivers behind Windows CE's coredll.dll: CreateFile, CloseHandle and
 * DeviceIoControl for the CPLD (CIO1:), GPIO (GIO1:) and I2C (I2C1:) drivers and the serial port probes
 * (COMn:), ActivateDevice/DeactivateDevice for the serial keys, RegDeleteKey on Mono's file registry.
 * Settings (environment):
 *   DEVICE_MODEL   DD1010 | DD1050 | DD2050 | DD1050X | DD2050X (default DD1050); the CPLD register 0 answer.
 *                  1050 and 2050 differ only by the screen height, which the scripts set.
 *   DEVICE_SLOT1..3  card in the option slot: io | iod | serial | profibus | adc | audio (default: none).
 *   DEVICE_SCALES  number of scale boards on the I2C bus (default 1), numbered 1..n when the state is new.
 *   DEVICE_KEYPAD  word that the option keypad answers (default 0: no keypad).
 *   DEVICE_STATE   file that keeps the registers across processes (default /tmp/device_state.bin).
 * Wiring: a written output or register reads back; CPLD inputs read the inverted outputs they are looped
 * to (XX50 in 22/23 <- out 3/4; 1010 family in 31/32 <- out 17/18); an option card reads its registers
 * 0x20-0x2F from 0x10-0x1F (inputs looped to outputs). */
#define _XOPEN_SOURCE 700
#include <ctype.h>
#include <fcntl.h>
#include <ftw.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <unistd.h>

#define H_CPLD 1
#define H_GPIO 2
#define H_I2C 3
#define H_COM 0x100
#define H_ACTIVE 0x200

#define SCALE_BASE 0x20 /* scale board n answers at 0x20 + n */
#define SCALE_REG_NUMBER 0x30
#define SCALE_REG_INIT 0x31

typedef struct {
    uint32_t magic;
    uint8_t cpld[2][64];  /* pins, [0] DD1010/1050X/2050X codes, [1] DD1050/2050 codes */
    uint8_t cpld_reg[256];
    uint8_t gpio[2][128];
    uint8_t i2c[128][256]; /* register file of every bus address */
    uint8_t present[128];  /* scale boards present, by address */
    uint16_t com_active;   /* COMn ports loaded by ActivateDevice */
} device_state;

typedef struct {
    uint32_t mTransactions;
    uint32_t mClkSpeed;
    uint8_t mDeviceAddr;
    uint32_t *mOpCode;
    uint32_t *mBufferOffset;
    uint32_t *mTransLen;
    uint32_t mErrorCode;
    uint8_t *mBuffer;
} I2CTRANSACTION;

#define I2C_READ 1
#define I2C_WRITE 2

static device_state *st;
static uint8_t i2c_pointer[128];

static device_state *state(void)
{
    const char *path = getenv("DEVICE_STATE");
    int fd, i, n;
    if (st)
        return st;
    fd = open(path ? path : "/tmp/device_state.bin", O_RDWR | O_CREAT, 0666);
    if (fd < 0 || ftruncate(fd, sizeof(device_state)) != 0)
        return st = calloc(1, sizeof(device_state));
    st = mmap(NULL, sizeof(device_state), PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
    close(fd);
    if (st->magic != 0x44455631) {
        path = getenv("DEVICE_SCALES");
        n = path ? atoi(path) : 1;
        for (i = 1; i <= n && i <= 9; i++) {
            uint8_t *r = st->i2c[SCALE_BASE + i];
            st->present[SCALE_BASE + i] = 1;
            memcpy(r, "0000", 4);              /* 0x00 serial number (not written yet) */
            memcpy(r + 0x10, "11000000", 8);   /* 0x10 DIP switches */
            memcpy(r + 0x20, "491040 V1.00", 12); /* 0x20 firmware release */
        }
        st->magic = 0x44455631;
    }
    return st;
}

static const char *model(void)
{
    const char *m = getenv("DEVICE_MODEL");
    return m && *m ? m : "DD1050";
}

static int model_id(void)
{
    const char *m = model();
    if (strcasecmp(m, "DD1010") == 0)
        return 0xC1;
    if (strcasecmp(m, "DD1050X") == 0 || strcasecmp(m, "DD2050X") == 0)
        return 0xD1;
    return 0x01;
}

/* Card type of slot 1..3 (the high nibble of its register 0), -1 when the slot is empty. */
static int card_type(int slot)
{
    static const char *names[] = {"io", "serial", "profibus", "iod", "adc", 0, 0, 0, "audio"};
    char var[16];
    const char *v;
    int i;
    snprintf(var, sizeof var, "DEVICE_SLOT%d", slot);
    v = getenv(var);
    for (i = 0; v && i < 9; i++)
        if (names[i] && strcasecmp(v, names[i]) == 0)
            return i << 4;
    return -1;
}

static int i2c_present(int addr)
{
    const char *k;
    if (addr >= 0x70 && addr <= 0x72)
        return card_type(addr - 0x6F) >= 0;
    if (addr == 0x10) {
        k = getenv("DEVICE_KEYPAD");
        return k && strtol(k, NULL, 0) != 0;
    }
    if (addr == 0x18 || addr == 0x1A || addr == 0x4C)
        return 1; /* backlight DACs */
    return state()->present[addr];
}

static uint8_t i2c_read(int addr, int reg)
{
    uint8_t *r = state()->i2c[addr];
    long k;
    if (addr >= 0x70 && addr <= 0x72) {
        if (reg == 0)
            return (uint8_t)card_type(addr - 0x6F);
        if (reg >= 0x20 && reg < 0x30)
            return r[reg - 0x10];
    }
    if (addr == 0x10 && reg < 2) {
        k = strtol(getenv("DEVICE_KEYPAD"), NULL, 0);
        return (uint8_t)(reg ? k >> 8 : k);
    }
    return r[reg];
}

static void i2c_write(int addr, int reg, uint8_t v)
{
    device_state *s = state();
    s->i2c[addr][reg] = v;
    if (addr > SCALE_BASE && addr <= SCALE_BASE + 9 && reg == SCALE_REG_NUMBER && v >= 1 && v <= 9
        && SCALE_BASE + v != addr) {
        /* The board takes its new number at once; its old address no longer answers. */
        memcpy(s->i2c[SCALE_BASE + v], s->i2c[addr], 256);
        s->present[SCALE_BASE + v] = 1;
        s->present[addr] = 0;
    }
}

static int i2c_transact(I2CTRANSACTION *t)
{
    int addr = t->mDeviceAddr & 0x7F;
    uint32_t i, j;
    if (!i2c_present(addr)) {
        t->mErrorCode = 1; /* no acknowledge */
        return 1;
    }
    for (i = 0; i < t->mTransactions; i++) {
        uint8_t *b = t->mBuffer + t->mBufferOffset[i];
        uint32_t len = t->mTransLen[i];
        if (t->mOpCode[i] == I2C_WRITE) {
            if (len > 0)
                i2c_pointer[addr] = b[0];
            for (j = 1; j < len; j++)
                i2c_write(addr, i2c_pointer[addr]++, b[j]);
        } else {
            for (j = 0; j < len; j++)
                b[j] = i2c_read(addr, i2c_pointer[addr]++);
        }
    }
    t->mErrorCode = 0;
    return 1;
}

/* CPLD input pins and the outputs they are looped back to (inverted). */
static int cpld_get(int family, uint32_t line)
{
    uint8_t *p = state()->cpld[family];
    if (family == 1 && (line == 22 || line == 23))
        return !p[line - 19];
    if (family == 0 && (line == 31 || line == 32))
        return !p[line - 14];
    return line < 64 ? p[line] : 0;
}

static int32_t get_i32(const uint8_t *b, int len)
{
    int32_t v = 0;
    if (b && len >= 4)
        memcpy(&v, b, 4);
    return v;
}

static void put_i32(uint8_t *b, int len, int32_t v, int32_t *ret)
{
    if (b && len >= 4) {
        memcpy(b, &v, 4);
        if (ret)
            *ret = 4;
    }
}

int DeviceIoControl(int32_t h, int32_t code, uint8_t *in, int32_t inLen, uint8_t *out, int32_t outLen,
                    int32_t *ret, void *overlapped)
{
    device_state *s = state();
    uint32_t line = (uint32_t)get_i32(in, inLen);
    switch ((uint32_t)code) {
    case 0x222158: /* CPLD SET_VALUE {u32 line, i32 level} */
    case 0x222198:
        if (line < 64 && inLen >= 8)
            s->cpld[code == 0x222198][line] = get_i32(in + 4, 4) != 0;
        return 1;
    case 0x22215C: /* CPLD GET_VALUE */
    case 0x22219C:
        put_i32(out, outLen, cpld_get(code == 0x22219C, line), ret);
        return 1;
    case 0x222170: /* CPLD GET_REGISTER: register 0 names the model */
        put_i32(out, outLen, line == 0 ? model_id() : s->cpld_reg[line & 0xFF], ret);
        return 1;
    case 0x222174: /* CPLD SET_REGISTER {u8 reg, u8 value} */
        if (inLen >= 2)
            s->cpld_reg[in[0]] = in[1];
        return 1;
    case 0x2220A0: /* GPIO SET {u32 line, i32 dir, i32 value} */
    case 0x222060:
        if (line < 128 && inLen >= 12)
            s->gpio[code == 0x222060][line] = get_i32(in + 8, 4) != 0;
        return 1;
    case 0x2220A4: /* GPIO GET */
    case 0x222064:
        put_i32(out, outLen, line < 128 ? s->gpio[code == 0x222064][line] : 0, ret);
        return 1;
    case 0x222040: /* I2C TRANSACT */
    case 0x222080:
        if (h != H_I2C || inLen < (int32_t)sizeof(I2CTRANSACTION))
            return 0;
        return i2c_transact((I2CTRANSACTION *)in);
    }
    return 0;
}

/* Serial port n exists: the main board's COM1-3 always, an option card's COM4-9 once activated. */
static int com_exists(int n)
{
    return (n >= 1 && n <= 3) || (n >= 4 && n <= 9 && (state()->com_active >> n & 1));
}

intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, void *sa, uint32_t disposition,
                    uint32_t flags, void *templ)
{
    if (!name)
        return -1;
    if (strcasecmp(name, "CIO1:") == 0)
        return H_CPLD;
    if (strcasecmp(name, "GIO1:") == 0)
        return H_GPIO;
    if (strcasecmp(name, "I2C1:") == 0)
        return H_I2C;
    if (strncasecmp(name, "COM", 3) == 0 && com_exists(atoi(name + 3)))
        return H_COM + atoi(name + 3);
    return -1;
}

uint32_t CloseHandle(intptr_t h)
{
    return 1;
}

/* "\Drivers\Serial{slot}{port}\": loads the port of a serial card, COM(2 * slot + 1 + port). */
intptr_t ActivateDevice(const char *key, int32_t info)
{
    const char *p = key;
    int slot, port, com;
    while (p && *p && strncasecmp(p, "serial", 6) != 0)
        p++;
    if (!p || !*p || !isdigit((unsigned char)p[6]) || !isdigit((unsigned char)p[7]))
        return 0;
    slot = p[6] - '0';
    port = p[7] - '0';
    if (slot < 1 || slot > 3 || port < 1 || port > 2 || card_type(slot) != 0x10)
        return 0;
    com = 2 * slot + 1 + port;
    state()->com_active |= 1 << com;
    return H_ACTIVE + com;
}

int DeactivateDevice(intptr_t h)
{
    if (h <= H_ACTIVE || h > H_ACTIVE + 9)
        return 0;
    state()->com_active &= ~(1 << (h - H_ACTIVE));
    return 1;
}

/* Whether a byte written to COMn comes back: on the DD1050/DD2050 the COM3 transceiver follows GPIO
 * 103 (RS232_EN_L), 101 (RS485_TX_EN_H) and 106 (RS485_RX_EN_L). Called by the serial stand-in. */
int SerialEcho(int n)
{
    uint8_t *g = state()->gpio[1];
    const char *m = model();
    if (n == 3 && (strcasecmp(m, "DD1050") == 0 || strcasecmp(m, "DD2050") == 0))
        return g[103] == 0 || (g[101] == 1 && g[106] == 0);
    return 1;
}

static int remove_entry(const char *path, const struct stat *sb, int flag, struct FTW *ftw)
{
    return remove(path);
}

/* Mono's registry keeps a key as a folder (lower case) under /etc/mono/registry (HKLM) or
 * ~/.mono/registry (HKCU). */
uint32_t RegDeleteKey(uint32_t hKey, const char *subKey)
{
    char path[4096];
    const char *home = getenv("HOME");
    size_t n;
    if (hKey == 0x80000002)
        n = snprintf(path, sizeof path, "/etc/mono/registry/LocalMachine/");
    else if (hKey == 0x80000001)
        n = snprintf(path, sizeof path, "%s/.mono/registry/CurrentUser/", home ? home : "");
    else
        return 6; /* ERROR_INVALID_HANDLE */
    for (; *subKey == '\\'; subKey++)
        ;
    for (; *subKey && n < sizeof path - 1; subKey++)
        path[n++] = *subKey == '\\' ? '/' : tolower((unsigned char)*subKey);
    path[n] = 0;
    if (access(path, F_OK) != 0)
        return 2; /* ERROR_FILE_NOT_FOUND */
    return nftw(path, remove_entry, 16, FTW_DEPTH | FTW_PHYS) == 0 ? 0 : 5;
}
