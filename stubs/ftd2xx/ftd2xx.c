/*
 * ftd2xx.c - STAND-IN for the StickWriter writer device and its FTDI D2XX USB driver.
 *
 * This is NOT the product and NOT the FTDI driver. It lets the program's own code run on
 * machines that have no writer: Mono loads it for [DllImport("ftd2xx.dll")] when it lies next
 * to StickWriter.exe as libftd2xx.so. It implements the FT_* entry points the program calls
 * (with the 32-bit handles the C# side declares) and, behind them, a plain device that parses
 * each frame the PC writes and queues exactly the reply frames the PC reads for that exchange.
 * Every answer is computed from the device's stored state; nothing is canned.
 *
 * State folder: $STICKWRITER_STANDIN_DIR (default $HOME/.stickwriter-standin), plain files:
 *   detached            present: no writer attached, FT_OpenEx fails
 *   appmode             present: only the application-mode description answers (version-up path)
 *   serial              19 ASCII characters            (default 0001000000000000001)
 *   firmware_version    "major.minor"                  (default 1.0)
 *   device_type         decimal Devices value          (default 3 = JG3)
 *   licenses            decimal licence count          (default 0: a new writer is unlicensed)
 *   registered          decimal licence-consuming parameter-file count
 *   ok_count, ng_count  decimal
 *   ng_list             one 4-digit hex error code per line
 *   param/<PNo>.prm     parameter files (16384 bytes)
 *   setting/<NN>.set    setting-file slots 00..49
 *   default_slot        decimal 0..49, 255 = none
 *   hex<N>/             hex slots N = 1..4: blocks (records [u16 BE length][bytes] as received),
 *                       name, date (yyyyMMddHHmmss), size (decimal)
 *   firmware.bin        last accepted firmware image
 *   target/flash/<ADDR> emulated target flash, 4096-byte pages named by 8-hex-digit address;
 *                       a missing page reads as erased (0xFF)
 *   target/security     present: security set on the target
 *   target/signature    optional bytes the target reports as its signature (default: the
 *                       default setting file's signature, i.e. the right device is attached)
 * Optional: $STICKWRITER_STANDIN_TRACE = file that gets one line per frame.
 *
 * Behaviour in short (the C# code in src/StickWriterAccess is the reference for every exchange):
 *  - StartUp reports identity, counts and the default slot from the files above.
 *  - A new parameter-file number consumes a licence as StickwriterInfo.GetParameterFileRegisterType
 *    decides (201/204, 4196-4205 and the RL78 rows share one); with none left the command is
 *    refused with NandFlashFull. Only SetSystemInformation (serial must match) writes licences.
 *  - A downloaded setting file becomes the default; it is refused (ParameterFileNotFound in the
 *    end reply) when its parameter file (PNo at offset 6) is not stored.
 *  - Target commands take the areas and hex slots from the default setting file (no default:
 *    DefaultSettingFileNotFound). A hex slot's image is its pages joined, image byte i = target
 *    address i. Program needs a blank target (else TargetError, error 0x0028), Verify compares
 *    (0x000F), Read of a secured target fails with 0x0010, Signature compares target/signature
 *    with the setting file's (0x0025). Every target command counts OK or NG (code to ng_list).
 *  - Checksums (0x15 over a slot, 0x28 over the target): byte sum per area, encoded as the PC
 *    decodes it for the family.
 *
 * Build: gcc -shared -fPIC -O2 -o libftd2xx.so ftd2xx.c   (plain C, x86_64 and arm64)
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdarg.h>
#include <errno.h>
#include <time.h>
#include <pthread.h>
#include <unistd.h>
#include <sys/stat.h>
#include <sys/types.h>
#include <limits.h>
#include <dirent.h>

#define EXPORT __attribute__((visibility("default")))

/* FT_STATUS values */
#define FT_OK 0
#define FT_INVALID_HANDLE 1
#define FT_DEVICE_NOT_FOUND 2

/* StickwriterResult values */
#define SR_OK 0x01
#define SR_PF_NOT_FOUND 0x05
#define SR_SF_NOT_FOUND 0x06
#define SR_NAND_FULL 0x04
#define SR_HEX_NOT_FOUND 0x08
#define SR_HEX_SECURITY 0x0E
#define SR_CRC 0x10
#define SR_FW_ERROR 0x11
#define SR_CMD_UNKNOWN 0x1E
#define SR_TARGET 0x1F
#define SR_SYSINFO 0x20
#define SR_HEX_SIZE_OVER 0x21
#define SR_NO_DEFAULT 0x1A

/* TargetErrorCode values */
#define E_VERIFY 0x000F
#define E_PROTECT 0x0010
#define E_SIGNATURE 0x0025
#define E_NOT_BLANK 0x0028

#define SET_SIZE 16384
#define PRM_SIZE 16384
#define HEX_MAX_SIZE 0x800000u
#define PAGE 4096u
#define AREA_MAX 0x1000000u
#define REC_LEN 30

static const char DESC_NORMAL[] = "SOLDEVAN StickWriter";
static const char DESC_APP[] = "Application StickWriter-01";

static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;
static char sdir[512];
static uint32_t next_handle = 1;

/* ------------------------------------------------------------------ byte vectors */
typedef struct { uint8_t *p; size_t len, cap, pos; } vec;

static void v_need(vec *v, size_t add)
{
	if (v->len + add <= v->cap) return;
	size_t c = v->cap ? v->cap : 1024;
	while (c < v->len + add) c *= 2;
	v->p = realloc(v->p, c);
	if (!v->p) abort();
	v->cap = c;
}
static void v_add(vec *v, const void *d, size_t n) { v_need(v, n); if (n) memcpy(v->p + v->len, d, n); v->len += n; }
static void v_clear(vec *v) { v->len = 0; v->pos = 0; }

static vec rxq;     /* bytes the PC reads */
static vec inq;     /* bytes the PC wrote, not yet parsed */
static vec chunks;  /* pending stream chunks / progress records: [u32 len][bytes]... */
static vec recvd;   /* data blocks received in a P4/P5 transfer: [u16 BE len][bytes]... */

/* ------------------------------------------------------------------ byte order */
static uint32_t le32(const uint8_t *p) { return p[0] | ((uint32_t)p[1] << 8) | ((uint32_t)p[2] << 16) | ((uint32_t)p[3] << 24); }
static uint16_t le16(const uint8_t *p) { return (uint16_t)(p[0] | (p[1] << 8)); }
static uint32_t be32(const uint8_t *p) { return ((uint32_t)p[0] << 24) | ((uint32_t)p[1] << 16) | ((uint32_t)p[2] << 8) | p[3]; }
static void put_be16(uint8_t *p, uint32_t v) { p[0] = (uint8_t)(v >> 8); p[1] = (uint8_t)v; }
static void put_le16(uint8_t *p, uint32_t v) { p[0] = (uint8_t)v; p[1] = (uint8_t)(v >> 8); }
static void put_be32(uint8_t *p, uint32_t v) { p[0] = (uint8_t)(v >> 24); p[1] = (uint8_t)(v >> 16); p[2] = (uint8_t)(v >> 8); p[3] = (uint8_t)v; }
static void put_le32(uint8_t *p, uint32_t v) { p[0] = (uint8_t)v; p[1] = (uint8_t)(v >> 8); p[2] = (uint8_t)(v >> 16); p[3] = (uint8_t)(v >> 24); }

/* ------------------------------------------------------------------ trace */
static void trace(const char *fmt, ...)
{
	const char *t = getenv("STICKWRITER_STANDIN_TRACE");
	if (!t || !*t) return;
	FILE *f = fopen(t, "a");
	if (!f) return;
	va_list ap; va_start(ap, fmt); vfprintf(f, fmt, ap); va_end(ap);
	fputc('\n', f); fclose(f);
}

/* ------------------------------------------------------------------ state files */
static void set_dir(void)
{
	const char *d = getenv("STICKWRITER_STANDIN_DIR");
	if (d && *d) snprintf(sdir, sizeof sdir, "%s", d);
	else snprintf(sdir, sizeof sdir, "%s/.stickwriter-standin", getenv("HOME") ? getenv("HOME") : "/tmp");
}

static const char *sp(const char *fmt, ...)
{
	static char buf[4][PATH_MAX];
	static int k;
	char rel[PATH_MAX - 512];
	va_list ap; va_start(ap, fmt); vsnprintf(rel, sizeof rel, fmt, ap); va_end(ap);
	k = (k + 1) & 3;
	snprintf(buf[k], PATH_MAX, "%s/%s", sdir, rel);
	return buf[k];
}

static void mkdirs_for(const char *file)
{
	char tmp[PATH_MAX];
	snprintf(tmp, sizeof tmp, "%s", file);
	for (char *s = tmp + 1; *s; s++) {
		if (*s == '/') { *s = 0; mkdir(tmp, 0755); *s = '/'; }
	}
}

static int f_exists(const char *p) { struct stat st; return stat(p, &st) == 0; }

static uint8_t *f_read(const char *p, size_t *len)
{
	FILE *f = fopen(p, "rb");
	*len = 0;
	if (!f) return NULL;
	vec v = {0};
	uint8_t b[65536]; size_t n;
	while ((n = fread(b, 1, sizeof b, f)) > 0) v_add(&v, b, n);
	fclose(f);
	*len = v.len;
	if (!v.p) v.p = malloc(1);
	return v.p;
}

static void f_write(const char *p, const void *d, size_t n)
{
	mkdirs_for(p);
	FILE *f = fopen(p, "wb");
	if (!f) return;
	if (n) fwrite(d, 1, n, f);
	fclose(f);
}

/* a text file's content, NUL-terminated; NULL when absent */
static char *f_text(const char *p)
{
	size_t n; char *s = (char *)f_read(p, &n);
	if (!s) return NULL;
	s = realloc(s, n + 1); s[n] = 0;
	return s;
}

static long f_int(const char *p, long def)
{
	char *s = f_text(p);
	if (!s) return def;
	char *e; long v = strtol(s, &e, 0);
	if (e == s) v = def;
	free(s);
	return v;
}

static void f_wint(const char *p, long v)
{
	char b[32]; int n = snprintf(b, sizeof b, "%ld\n", v);
	f_write(p, b, (size_t)n);
}

static void hex_remove(int slot)
{
	const char *names[] = { "blocks", "name", "date", "size" };
	for (int i = 0; i < 4; i++) unlink(sp("hex%d/%s", slot + 1, names[i]));
	rmdir(sp("hex%d", slot + 1));
}

/* identity */
static void get_serial(char out[20])
{
	size_t n; uint8_t *s = f_read(sp("serial"), &n);
	memcpy(out, "0001000000000000001", 20);
	if (s) {
		while (n && (s[n - 1] == '\n' || s[n - 1] == '\r' || s[n - 1] == ' ')) n--;
		if (n == 19) memcpy(out, s, 19);
		free(s);
	}
	out[19] = 0;
}

static void get_fwver(int *maj, int *min)
{
	char *s = f_text(sp("firmware_version"));
	*maj = 1; *min = 0;
	if (!s) return;
	sscanf(s, "%d.%d", maj, min);
	free(s);
}

/* ------------------------------------------------------------------ framing */
static uint16_t crc16(const uint8_t *b, size_t n)
{
	uint16_t crc = 0;
	for (size_t i = 0; i < n; i++) {
		crc ^= b[i];
		for (int j = 0; j < 8; j++) crc = (crc & 1) ? (uint16_t)((crc >> 1) ^ 0x8408) : (uint16_t)(crc >> 1);
	}
	return crc;
}

static void emit(uint8_t code, const uint8_t *d, size_t n)
{
	uint8_t h[3] = { code, (uint8_t)(n >> 8), (uint8_t)n };
	size_t start = rxq.len;
	v_add(&rxq, h, 3);
	v_add(&rxq, d, n);
	uint16_t c = crc16(rxq.p + start, 3 + n);
	uint8_t t[2] = { (uint8_t)c, (uint8_t)(c >> 8) };
	v_add(&rxq, t, 2);
	trace("  <- %02X len %zu%s%02X", code, n, n ? " d0=" : "", n ? d[0] : 0);
}

static void emit1(uint8_t code, uint8_t b) { emit(code, &b, 1); }
static void emit_end(void) { emit(0x0F, NULL, 0); }

static void chunk_add(const uint8_t *d, size_t n)
{
	uint8_t h[4]; put_be32(h, (uint32_t)n);
	v_add(&chunks, h, 4);
	v_add(&chunks, d, n);
}

/* pops the next chunk; returns 0 when none is left */
static int chunk_pop(const uint8_t **d, size_t *n)
{
	if (chunks.pos + 4 > chunks.len) return 0;
	uint8_t *h = chunks.p + chunks.pos;
	*n = be32(h);
	*d = h + 4;
	chunks.pos += 4 + *n;
	return 1;
}

/* ------------------------------------------------------------------ exchange state */
enum { P_NONE, P_STREAM, P_RECV, P_HEX, P_TARGET };
static int pend = P_NONE;
static uint8_t pend_cmd, pend_data_code;
static uint32_t pend_arg;
static uint8_t last_rec[REC_LEN];
static int have_last_rec;

static void reset_exchange(void)
{
	pend = P_NONE;
	v_clear(&chunks);
	v_clear(&recvd);
}

/* ------------------------------------------------------------------ stored files */
static uint8_t *load_setting(int slot, size_t *n)
{
	return f_read(sp("setting/%02d.set", slot), n);
}

/* the default setting-file slot, 255 when none is stored */
static long default_slot(void)
{
	long def = f_int(sp("default_slot"), 255);
	if (def < 0 || def >= 50 || !f_exists(sp("setting/%02ld.set", def))) def = 255;
	return def;
}

static uint8_t *load_param(uint32_t pno, size_t *n)
{
	return f_read(sp("param/%u.prm", pno), n);
}

static int param_exists(uint32_t pno) { return f_exists(sp("param/%u.prm", pno)); }

/* the registered parameter-file numbers (from the param folder) */
static size_t param_list(uint32_t *out, size_t max)
{
	DIR *d = opendir(sp("param"));
	size_t k = 0;
	if (!d) return 0;
	struct dirent *e;
	while ((e = readdir(d)) && k < max) {
		char *end; unsigned long v = strtoul(e->d_name, &end, 10);
		if (end != e->d_name && strcmp(end, ".prm") == 0) out[k++] = (uint32_t)v;
	}
	closedir(d);
	/* ascending order */
	for (size_t i = 1; i < k; i++) for (size_t j = i; j > 0 && out[j - 1] > out[j]; j--) { uint32_t t = out[j]; out[j] = out[j - 1]; out[j - 1] = t; }
	return k;
}

/* Mirrors StickwriterInfo.GetParameterFileRegisterType: 0 = New (consumes a licence),
 * 1 = ExistOverWrite, 2 = LicenseLessNew. */
static const uint16_t RL78_PNO[18][2] = {
	{8292, 8341}, {8342, 8391}, {8392, 8441}, {8442, 8491}, {8492, 8541}, {8542, 8591},
	{8592, 8641}, {8642, 8691}, {8692, 8741}, {8742, 8791}, {8792, 8841}, {8842, 8891},
	{8892, 8941}, {8942, 8991}, {8992, 9041}, {9042, 9091}, {9092, 9141}, {9142, 9191} };

static int register_type(uint32_t pno)
{
	if (pno == 201 || pno == 204) {
		int a = param_exists(201), b = param_exists(204);
		if (!a && !b) return 0;
		if (a && b) return 1;
		if ((pno == 201 && b) || (pno == 204 && a)) return 2;
		return 1;
	}
	uint32_t lo = 0, hi = 0;
	if (pno >= 4196 && pno <= 4205) { lo = 4196; hi = 4205; }
	else if (pno >= RL78_PNO[0][0] && pno <= RL78_PNO[17][1]) {
		for (int i = 0; i < 18; i++) if (pno >= RL78_PNO[i][0] && pno <= RL78_PNO[i][1]) { lo = RL78_PNO[i][0]; hi = RL78_PNO[i][1]; }
	}
	if (param_exists(pno)) return 1;
	for (uint32_t p = lo; hi && p <= hi; p++) if (param_exists(p)) return 2;
	return 0;
}

/* hex slots: stored blocks */
static uint8_t *hex_blocks(int slot, size_t *n) { return f_read(sp("hex%d/blocks", slot + 1), n); }

/* walks the stored [u16 BE len][bytes] records; returns the next block or NULL */
static const uint8_t *blk_next(const uint8_t *b, size_t n, size_t *off, size_t *bl)
{
	if (*off + 2 > n) return NULL;
	*bl = ((size_t)b[*off] << 8) | b[*off + 1];
	const uint8_t *r = b + *off + 2;
	if (*off + 2 + *bl > n) return NULL;
	*off += 2 + *bl;
	return r;
}

typedef struct { uint8_t *img; uint32_t size; int present; } image_t;

/* the image of hex blocks: block 0 = name, block 1 = header (bytes 9..12 = size BE), then the pages */
static image_t blocks_image(const uint8_t *b, size_t n)
{
	vec v = {0};
	size_t off = 0, bl; const uint8_t *p; int i = 0; uint32_t hsize = 0xFFFFFFFFu;
	while ((p = blk_next(b, n, &off, &bl))) {
		if (i == 1 && bl >= 13) hsize = be32(p + 9);
		if (i >= 2) v_add(&v, p, bl);
		i++;
	}
	image_t im = { v.p, (uint32_t)v.len < hsize ? (uint32_t)v.len : hsize, 1 };
	return im;
}

/* the slot's image */
static image_t hex_image(int slot)
{
	image_t im = { NULL, 0, 0 };
	if (slot < 0 || slot > 3) return im;
	size_t n; uint8_t *b = hex_blocks(slot, &n);
	if (!b) return im;
	im = blocks_image(b, n);
	free(b);
	return im;
}

static uint8_t img_at(const image_t *im, uint32_t a) { return (im->present && a < im->size) ? im->img[a] : 0xFF; }

/* ------------------------------------------------------------------ setting file model */
/*
 * Offsets relied on (see the report):
 *  all families: 0x01 manufacturer (0 Calvilor, 1 R8C, 2 GenericBoot, 3 R32C, 4 GenericBoot Mode2),
 *                0x06 PNo (LE32), 0x10 PF name, 0x30 SF name, 0x3E00 SC mode (1 = on)
 *  Calvilor (SETFileCalvilorNewFlow / SETFileCALVILOR): 0x50 flow, 0xA0 SIG (24 bytes),
 *                0xC0 PMEMSIZE, 0xC8 MOD, 0xD0 SBADD, 0xD4 EBADD, 0xF0 DMEMSIZE,
 *                0xF4 DSBLOCK, 0xF6 DEBLOCK, 0x1340 HEX1 program slot, 0x1341 HEX2 data slot,
 *                0x1390 data memory-block table (FlowF data range = [tbl[DSBLOCK]-1023, tbl[DEBLOCK]])
 *  Renesas (SETFileRenesas): REN_* below.
 */
#define FLOW_E 5
#define FLOW_F 6

/* Renesas offsets: must equal SETFileRenesas' INDEX_* constants */
#define REN_PAREA 0x052
#define REN_DAREA 0x053
#define REN_UAREA 0x054
#define REN_DEVNAME 0x100
#define REN_PMEMSIZE 0x120
#define REN_PSADD 0x124
#define REN_PEADD 0x128
#define REN_DMEMSIZE 0x130
#define REN_DSADD 0x134
#define REN_DEADD 0x138
#define REN_UMEMSIZE 0x150
#define REN_USADD 0x154
#define REN_UEADD 0x158

typedef struct { uint32_t start, end; int slot; } area_t;
typedef struct {
	uint8_t *set;
	int maker, flow, secure;
	area_t a[3];      /* program, data, boot (only the used ones, n of them) */
	int kind[3];      /* 0 program, 1 data, 2 boot */
	int n;
	uint8_t sig[32]; int siglen;
} setinfo_t;

static void add_area(setinfo_t *si, int kind, uint32_t s, uint32_t e, int slot)
{
	if (e < s) return;
	if (e - s >= AREA_MAX) e = s + AREA_MAX - 1;
	si->a[si->n].start = s; si->a[si->n].end = e; si->a[si->n].slot = slot;
	si->kind[si->n] = kind;
	si->n++;
}

/* loads the default setting file; 0 when there is none */
static int load_default(setinfo_t *si)
{
	memset(si, 0, sizeof *si);
	long slot = default_slot();
	if (slot == 255) return 0;
	size_t n; uint8_t *s = load_setting((int)slot, &n);
	if (!s) return 0;
	if (n < SET_SIZE) { s = realloc(s, SET_SIZE); memset(s + n, 0, SET_SIZE - n); }
	si->set = s;
	si->maker = s[1];
	si->secure = s[0x3E00] == 1;
	if (si->maker == 0) {
		si->flow = s[0x50];
		uint32_t pmem = le32(s + 0xC0), sb = le32(s + 0xD0), eb = le32(s + 0xD4);
		int pslot = s[0x1340];
		if (si->flow == FLOW_F) {
			if (pmem > 0) add_area(si, 0, sb, eb, pslot);
			uint32_t dmem = le32(s + 0xF0);
			uint16_t dsb = le16(s + 0xF4), deb = le16(s + 0xF6);
			if (dmem > 0 && dsb != 0xFFFF && dsb < 1024 && deb < 1024) {
				uint32_t ds = le32(s + 0x1390 + 4 * dsb) - 1023, de = le32(s + 0x1390 + 4 * deb);
				add_area(si, 1, ds, de, s[0x1341]);
			}
		} else if (si->flow == FLOW_E) {
			/* chip mode = the whole memory, block mode = SBADD..EBADD */
			if (s[0xC8] == 0) { if (pmem > 0) add_area(si, 0, 0, pmem - 1, pslot); }
			else add_area(si, 0, sb, eb, pslot);
		} else {
			add_area(si, 0, sb, eb, pslot); /* old flows: SBADD..EBADD in both modes */
		}
		memcpy(si->sig, s + 0xA0, 24); si->siglen = 24;
	} else {
		if (le32(s + REN_PMEMSIZE) > 0) add_area(si, 0, le32(s + REN_PSADD), le32(s + REN_PEADD), s[REN_PAREA]);
		if (le32(s + REN_DMEMSIZE) > 0) add_area(si, 1, le32(s + REN_DSADD), le32(s + REN_DEADD), s[REN_DAREA]);
		if (le32(s + REN_UMEMSIZE) > 0) add_area(si, 2, le32(s + REN_USADD), le32(s + REN_UEADD), s[REN_UAREA]);
		memcpy(si->sig, s + REN_DEVNAME, 32); si->siglen = 32;
	}
	/* ascending start address, as the PC's address list */
	for (int i = 1; i < si->n; i++)
		for (int j = i; j > 0 && si->a[j - 1].start > si->a[j].start; j--) {
			area_t t = si->a[j]; si->a[j] = si->a[j - 1]; si->a[j - 1] = t;
			int k = si->kind[j]; si->kind[j] = si->kind[j - 1]; si->kind[j - 1] = k;
		}
	return 1;
}

static uint32_t alen(const area_t *a) { return a->end - a->start + 1; }

/* ------------------------------------------------------------------ target flash */
static void flash_io(uint32_t addr, uint8_t *buf, uint32_t len, int write)
{
	while (len) {
		uint32_t base = addr & ~(PAGE - 1), off = addr - base;
		uint32_t n = PAGE - off; if (n > len) n = len;
		const char *p = sp("target/flash/%08X", base);
		uint8_t page[PAGE];
		size_t got; uint8_t *d = f_read(p, &got);
		memset(page, 0xFF, PAGE);
		if (d) { memcpy(page, d, got < PAGE ? got : PAGE); free(d); }
		if (write) {
			memcpy(page + off, buf, n);
			int blank = 1;
			for (uint32_t i = 0; i < PAGE; i++) if (page[i] != 0xFF) { blank = 0; break; }
			if (blank) unlink(p); else f_write(p, page, PAGE);
		} else memcpy(buf, page + off, n);
		addr += n; buf += n; len -= n;
		if (addr == 0) break; /* wrapped at 4 GiB */
	}
}

static uint8_t *flash_read_area(const area_t *a)
{
	uint8_t *b = malloc(alen(a));
	flash_io(a->start, b, alen(a), 0);
	return b;
}

/* ------------------------------------------------------------------ log counters */
static void count_result(int ok, uint16_t err)
{
	if (ok) { f_wint(sp("ok_count"), f_int(sp("ok_count"), 0) + 1); return; }
	f_wint(sp("ng_count"), f_int(sp("ng_count"), 0) + 1);
	const char *p = sp("ng_list");
	mkdirs_for(p);
	FILE *f = fopen(p, "a");
	if (f) { fprintf(f, "%04X\n", err); fclose(f); }
}

/* ------------------------------------------------------------------ commands: system */
static void cmd_startup(void)
{
	char serial[20]; get_serial(serial);
	int maj, min; get_fwver(&maj, &min);
	uint8_t c1[64];
	memset(c1, 0, sizeof c1);
	c1[0] = (uint8_t)maj; c1[1] = (uint8_t)min;
	memcpy(c1 + 2, serial, 19);
	c1[21] = (uint8_t)f_int(sp("registered"), 0);
	c1[22] = (uint8_t)f_int(sp("licenses"), 0);
	long ok = f_int(sp("ok_count"), 0), ng = f_int(sp("ng_count"), 0);
	if (ok > 0xFFFF) ok = 0xFFFF;
	if (ng > 0xFFFF) ng = 0xFFFF;
	put_le16(c1 + 23, (uint32_t)ok);
	put_le16(c1 + 25, (uint32_t)ng);
	c1[27] = (uint8_t)default_slot();
	c1[46] = (uint8_t)f_int(sp("device_type"), 3);
	emit1(0x01, SR_OK);
	chunk_add((const uint8_t *)DESC_NORMAL, sizeof DESC_NORMAL);
	chunk_add(c1, sizeof c1);
	pend = P_STREAM;
}

static void cmd_set_sysinfo(const uint8_t *d, size_t n)
{
	char serial[20]; get_serial(serial);
	if (n < 21 || memcmp(d, serial, 19) != 0) { emit1(0x1A, SR_SYSINFO); return; }
	f_wint(sp("licenses"), d[20]);
	emit1(0x1A, SR_OK);
}

static void cmd_ng_list(void)
{
	char *s = f_text(sp("ng_list"));
	vec v = {0};
	if (s) {
		for (char *t = strtok(s, "\r\n"); t; t = strtok(NULL, "\r\n")) {
			unsigned long c = strtoul(t, NULL, 16);
			uint8_t b[2] = { (uint8_t)(c >> 8), (uint8_t)c };
			v_add(&v, b, 2);
		}
		free(s);
	}
	/* a frame holds at most 65535 bytes: keep the newest codes */
	size_t off = v.len > 65534 ? v.len - 65534 : 0;
	emit(0x11, v.p ? v.p + off : NULL, v.len - off);
	free(v.p);
}

/* ------------------------------------------------------------------ commands: parameter files */
static void cmd_param_names(void)
{
	uint32_t list[1024]; size_t k = param_list(list, 1024);
	uint8_t ack[2] = { SR_OK, (uint8_t)(k > 255 ? 255 : k) };
	emit(0x04, ack, 2);
	if (k == 0) return; /* the PC sends no request after a zero count */
	for (size_t i = 0; i < k; i++) {
		size_t n; uint8_t *p = load_param(list[i], &n);
		uint8_t c[4 + 33];
		memset(c, 0, sizeof c);
		put_le32(c, list[i]);
		size_t nl = 0;
		if (p) { while (nl < 32 && 0x10 + nl < n && p[0x10 + nl]) nl++; memcpy(c + 4, p + 0x10, nl); free(p); }
		chunk_add(c, 4 + nl + 1);
	}
	pend = P_STREAM;
}

static void stream_file(uint8_t code, const uint8_t *d, size_t n)
{
	emit1(code, SR_OK);
	for (size_t i = 0; i < n; i += 512) chunk_add(d + i, n - i < 512 ? n - i : 512);
	pend = P_STREAM;
}

static void cmd_param_get(const uint8_t *d, size_t n)
{
	uint32_t pno = n >= 4 ? le32(d) : 0;
	size_t len; uint8_t *p = load_param(pno, &len);
	if (!p) { emit1(0x05, SR_PF_NOT_FOUND); return; }
	stream_file(0x05, p, len);
	free(p);
}

static void cmd_param_set(const uint8_t *d, size_t n)
{
	uint32_t pno = n >= 4 ? le32(d) : 0;
	if (register_type(pno) == 0 && f_int(sp("registered"), 0) >= f_int(sp("licenses"), 0)) {
		emit1(0x03, SR_NAND_FULL); /* no licence left for a new parameter file */
		return;
	}
	emit1(0x03, SR_OK);
	pend = P_RECV; pend_cmd = 0x03; pend_data_code = 0x34; pend_arg = pno;
}

/* ------------------------------------------------------------------ commands: setting files */
static void cmd_setting_names(void)
{
	emit1(0x07, SR_OK);
	for (int i = 0; i < 50; i++) {
		uint8_t c[66];
		memset(c, 0, sizeof c);
		size_t n; uint8_t *s = load_setting(i, &n);
		if (s && n >= 0x50) {
			c[0] = 1;
			memcpy(c + 1, s + 0x30, 32);  /* setting-file name (Shift_JIS) */
			memcpy(c + 33, s + 0x10, 32); /* parameter-file name (ASCII) */
		}
		free(s);
		chunk_add(c, sizeof c); /* byte 65 stays 0, so both names always end */
	}
	pend = P_STREAM;
}

static void cmd_setting_get(const uint8_t *d, size_t n)
{
	int slot = n ? d[0] : 255;
	size_t len; uint8_t *s = slot < 50 ? load_setting(slot, &len) : NULL;
	if (!s) { emit1(0x09, SR_SF_NOT_FOUND); return; }
	stream_file(0x09, s, len);
	free(s);
}

static void cmd_setting_set(const uint8_t *d, size_t n)
{
	int slot = n ? d[0] : 255;
	if (slot >= 50) { emit1(0x08, SR_SF_NOT_FOUND); return; }
	emit1(0x08, SR_OK);
	pend = P_RECV; pend_cmd = 0x08; pend_data_code = 0x35; pend_arg = (uint32_t)slot;
}

static void cmd_setting_erase(const uint8_t *d, size_t n)
{
	int slot = n ? d[0] : 255;
	if (slot >= 50 || !f_exists(sp("setting/%02d.set", slot))) { emit1(0x14, SR_SF_NOT_FOUND); return; }
	unlink(sp("setting/%02d.set", slot));
	if (f_int(sp("default_slot"), 255) == slot) f_wint(sp("default_slot"), 255);
	emit1(0x14, SR_OK);
}

/* ------------------------------------------------------------------ commands: firmware */
static void cmd_firmware(void)
{
	emit1(0x02, SR_OK);
	pend = P_RECV; pend_cmd = 0x02; pend_data_code = 0x33; pend_arg = 0;
}

/* keeps a received data block as a [u16 BE len][bytes] record */
static void recvd_add(const uint8_t *d, size_t n)
{
	uint8_t h[2]; put_be16(h, (uint32_t)n);
	v_add(&recvd, h, 2);
	v_add(&recvd, d, n);
}

/* one data block of a P4 transfer; returns the ack byte */
static uint8_t recv_block(const uint8_t *d, size_t n)
{
	if (pend_cmd == 0x02 && recvd.len == 0) {
		static const uint8_t jg3[10] = { 'S', 't', 'i', 'c', 'k', '-', 'J', 'G', '3', 0xDA };
		static const uint8_t other[10] = { 'T', 'E', 'S', 'S', 'E', 'R', 'A', 0xBF, 'S', 0xDA };
		const uint8_t *sgn = f_int(sp("device_type"), 3) == 3 ? jg3 : other;
		if (n < 122 || memcmp(d + 112, sgn, 10) != 0) return SR_FW_ERROR;
	}
	recvd_add(d, n);
	return SR_OK;
}

/* the joined data of a P4 transfer */
static vec recvd_join(void)
{
	vec v = {0};
	size_t off = 0, bl; const uint8_t *p;
	while ((p = blk_next(recvd.p, recvd.len, &off, &bl))) v_add(&v, p, bl);
	return v;
}

static void recv_finish(void)
{
	vec v = recvd_join();
	uint8_t r = SR_OK;
	if (pend_cmd == 0x03) {
		int type = register_type(pend_arg);
		f_write(sp("param/%u.prm", pend_arg), v.p, v.len);
		if (type == 0) f_wint(sp("registered"), f_int(sp("registered"), 0) + 1);
	} else if (pend_cmd == 0x08) {
		if (v.len < 10 || !param_exists(le32(v.p + 6))) r = SR_PF_NOT_FOUND;
		else {
			f_write(sp("setting/%02u.set", pend_arg), v.p, v.len);
			f_wint(sp("default_slot"), pend_arg); /* the downloaded slot becomes the default */
		}
	} else if (pend_cmd == 0x02) {
		f_write(sp("firmware.bin"), v.p, v.len);
	}
	free(v.p);
	emit1(0x0F, r);
	reset_exchange();
}

/* ------------------------------------------------------------------ commands: hex slots */
static int default_secure(void)
{
	setinfo_t si;
	if (!load_default(&si)) return 0;
	free(si.set);
	return si.secure;
}

static void cmd_hex_set(const uint8_t *d, size_t n)
{
	int slot = n ? d[0] : 255;
	if (slot > 3) { emit1(0x0B, SR_HEX_NOT_FOUND); return; }
	emit1(0x0B, SR_OK);
	pend = P_HEX; pend_cmd = 0x0B; pend_arg = (uint32_t)slot;
}

static void hex_finish(void)
{
	int slot = (int)pend_arg;
	size_t off = 0, bl; const uint8_t *p = blk_next(recvd.p, recvd.len, &off, &bl);
	char name[512] = "";
	if (p) { size_t k = 0; while (k < bl && k < sizeof name - 1 && p[k]) { name[k] = (char)p[k]; k++; } name[k] = 0; }
	image_t im = blocks_image(recvd.p, recvd.len);
	uint32_t size = im.size;
	free(im.img);
	if (size > HEX_MAX_SIZE) { emit1(0x0F, SR_HEX_SIZE_OVER); reset_exchange(); return; }
	hex_remove(slot);
	f_write(sp("hex%d/blocks", slot + 1), recvd.p, recvd.len);
	f_write(sp("hex%d/name", slot + 1), name, strlen(name));
	time_t t = time(NULL); struct tm tm; localtime_r(&t, &tm);
	char date[32]; strftime(date, sizeof date, "%Y%m%d%H%M%S", &tm);
	f_write(sp("hex%d/date", slot + 1), date, 14);
	f_wint(sp("hex%d/size", slot + 1), (long)size);
	emit1(0x0F, SR_OK);
	reset_exchange();
}

static void cmd_hex_info(const uint8_t *d, size_t n)
{
	int slot = n ? d[0] : 255;
	emit1(0x13, SR_OK);
	pend = P_STREAM;
	if (slot > 3 || !f_exists(sp("hex%d/blocks", slot + 1))) return; /* empty: end at once */
	uint8_t c0[512], c1[19];
	memset(c0, 0, sizeof c0); memset(c1, 0, sizeof c1);
	size_t len; uint8_t *s = f_read(sp("hex%d/name", slot + 1), &len);
	if (s) { memcpy(c0, s, len < 511 ? len : 511); free(s); }
	s = f_read(sp("hex%d/date", slot + 1), &len);
	if (s) { memcpy(c1, s, len < 14 ? len : 14); free(s); }
	uint32_t sz = (uint32_t)f_int(sp("hex%d/size", slot + 1), 0);
	put_le32(c1 + 14, sz);
	chunk_add(c0, sizeof c0);
	chunk_add(c1, sizeof c1);
}

static void cmd_hex_get(const uint8_t *d, size_t n)
{
	int slot = n ? d[0] : 255;
	size_t len; uint8_t *b = slot <= 3 ? hex_blocks(slot, &len) : NULL;
	if (!b) { emit1(0x0C, SR_HEX_NOT_FOUND); return; }
	if (default_secure()) { free(b); emit1(0x0C, SR_HEX_SECURITY); return; }
	emit1(0x0C, SR_OK);
	size_t off = 0, bl; const uint8_t *p;
	while ((p = blk_next(b, len, &off, &bl))) chunk_add(p, bl);
	free(b);
	pend = P_STREAM;
}

static void cmd_hex_erase(const uint8_t *d, size_t n)
{
	int slot = n ? d[0] : 255;
	if (slot > 3 || !f_exists(sp("hex%d/blocks", slot + 1))) { emit1(0x1E, SR_HEX_NOT_FOUND); return; }
	hex_remove(slot);
	emit1(0x1E, SR_OK);
}

/* ------------------------------------------------------------------ checksums */
/*
 * One rule for both the hex-slot checksum (0x15) and the device checksum (0x28): the byte sum
 * of each area (program / data / boot) of the default setting file, over the slot image or the
 * target flash. The encoding follows what the PC decodes for the family.
 */
typedef struct { uint32_t v[3]; } sums_t;

/* the bytes an area must hold: its hex slot's image (serial patched in for serial E.P.V.) */
static uint8_t *area_image(const area_t *a, const image_t *im, const uint8_t *serial_opt)
{
	uint32_t n = alen(a);
	uint8_t *b = malloc(n);
	for (uint32_t i = 0; i < n; i++) b[i] = img_at(im, a->start + i);
	if (serial_opt) {
		uint32_t at = le32(serial_opt), val = le32(serial_opt + 5);
		int size = serial_opt[4];
		for (int k = 0; k < size && k < 4; k++) {
			uint32_t x = at + (uint32_t)k;
			if (x >= a->start && x <= a->end) b[x - a->start] = (uint8_t)(val >> (8 * k));
		}
	}
	return b;
}

/* the byte sum of each area over the slot image, or over the target flash when im is NULL */
static sums_t area_sums(const setinfo_t *si, const image_t *im)
{
	sums_t s = { { 0, 0, 0 } };
	for (int i = 0; i < si->n; i++) {
		uint8_t *b = im ? area_image(&si->a[i], im, NULL) : flash_read_area(&si->a[i]);
		for (uint32_t k = 0; k < alen(&si->a[i]); k++) s.v[si->kind[i]] += b[k];
		free(b);
	}
	return s;
}

static void cmd_hex_checksum(const uint8_t *d, size_t n)
{
	int slot = n ? d[0] : 255;
	image_t im = hex_image(slot);
	setinfo_t si; int have = load_default(&si);
	sums_t s = { { 0, 0, 0 } };
	if (im.present) {
		if (have && si.n) {
			s = area_sums(&si, &im);
		} else {
			for (uint32_t a = 0; a < im.size; a++) s.v[0] += im.img[a];
		}
	}
	uint8_t r[12];
	memset(r, 0, sizeof r);
	int maker = have ? si.maker : 0, flow = have ? si.flow : 0;
	if (maker == 0) {
		if (flow == FLOW_E) put_be32(r, s.v[0]);
		else { put_be16(r + 2, s.v[0]); if (flow == FLOW_F) put_le16(r + 6, s.v[1]); }
	} else if (maker == 1 || maker == 3) {
		put_le16(r + 2, s.v[0]); put_le16(r + 6, s.v[1]); put_le16(r + 10, s.v[2]);
	} else {
		put_le32(r, s.v[0]); put_le32(r + 4, s.v[1]); put_le32(r + 8, s.v[2]);
	}
	free(im.img);
	if (have) free(si.set);
	emit(0x15, r, sizeof r);
}

/* ------------------------------------------------------------------ target commands */
static void make_rec(uint8_t *r, uint32_t addr, int end, uint8_t running, uint8_t result, uint16_t err)
{
	memset(r, 0, REC_LEN);
	put_be32(r, addr);
	r[4] = (uint8_t)(end ? 1 : 0);
	r[5] = running; r[6] = result;
	put_be16(r + 7, err);
}

/* progress records for one step: the start and the middle of each area */
static void progress(const setinfo_t *si, uint8_t running)
{
	uint8_t r[REC_LEN];
	for (int i = 0; i < si->n; i++) {
		make_rec(r, si->a[i].start, 0, running, SR_OK, 0); chunk_add(r, REC_LEN);
		make_rec(r, si->a[i].start + alen(&si->a[i]) / 2, 0, running, SR_OK, 0); chunk_add(r, REC_LEN);
	}
}

static int area_blank(const area_t *a)
{
	uint8_t *t = flash_read_area(a);
	int blank = 1;
	for (uint32_t i = 0; i < alen(a); i++) if (t[i] != 0xFF) { blank = 0; break; }
	free(t);
	return blank;
}

/* erasing fills the areas with 0xFF and clears the security flag */
static void erase_areas(const setinfo_t *si)
{
	for (int i = 0; i < si->n; i++) {
		uint8_t *f = malloc(alen(&si->a[i]));
		memset(f, 0xFF, alen(&si->a[i]));
		flash_io(si->a[i].start, f, alen(&si->a[i]), 1);
		free(f);
	}
	unlink(sp("target/security"));
}

static void target_command(uint8_t cmd, const uint8_t *opt, size_t olen)
{
	setinfo_t si;
	if (!load_default(&si)) { emit1(cmd, SR_NO_DEFAULT); return; }
	emit1(cmd, SR_OK);
	v_clear(&chunks);
	uint8_t result = SR_OK; uint16_t err = 0;
	uint8_t extra[17]; memset(extra, 0, sizeof extra);
	uint8_t sum9[21]; memset(sum9, 0, sizeof sum9); /* record bytes 9..29 of a checksum */
	const uint8_t *serial = (cmd == 0x2A && olen >= 9) ? opt : NULL;
	image_t im[3]; memset(im, 0, sizeof im);
	int need_image = cmd == 0x23 || cmd == 0x24 || cmd == 0x25 || cmd == 0x2A;

	if (need_image) {
		for (int i = 0; i < si.n; i++) {
			if (si.a[i].slot == 0xFF) continue; /* no hex file for this area: not programmed */
			im[i] = hex_image(si.a[i].slot);
			if (!im[i].present) { result = SR_HEX_NOT_FOUND; }
		}
	}
	if (result == SR_OK) switch (cmd) {
	case 0x21: /* erase */
		progress(&si, 0x21);
		erase_areas(&si);
		break;
	case 0x22: /* blank check */
		progress(&si, 0x22);
		for (int i = 0; i < si.n && result == SR_OK; i++) if (!area_blank(&si.a[i])) { result = SR_TARGET; err = E_NOT_BLANK; }
		break;
	case 0x23: case 0x24: case 0x25: case 0x2A: {
		int do_erase = cmd == 0x25 || cmd == 0x2A, do_prog = cmd != 0x24, do_verify = cmd != 0x23;
		if (do_erase) {
			progress(&si, 0x21);
			erase_areas(&si);
		}
		if (do_prog) {
			for (int i = 0; i < si.n && result == SR_OK && !do_erase; i++) if (si.a[i].slot != 0xFF && !area_blank(&si.a[i])) { result = SR_TARGET; err = E_NOT_BLANK; }
			if (result != SR_OK) break;
			progress(&si, 0x23);
			for (int i = 0; i < si.n; i++) if (si.a[i].slot != 0xFF) { uint8_t *b = area_image(&si.a[i], &im[i], serial); flash_io(si.a[i].start, b, alen(&si.a[i]), 1); free(b); }
		}
		if (do_verify) {
			progress(&si, 0x24);
			for (int i = 0; i < si.n && result == SR_OK; i++) {
				if (si.a[i].slot == 0xFF) continue;
				uint8_t *b = area_image(&si.a[i], &im[i], serial), *t = flash_read_area(&si.a[i]);
				if (memcmp(b, t, alen(&si.a[i])) != 0) { result = SR_TARGET; err = E_VERIFY; }
				free(b); free(t);
			}
		}
		break;
	}
	case 0x27: /* security */
		progress(&si, 0x27);
		f_write(sp("target/security"), "1\n", 2);
		break;
	case 0x28: { /* checksum */
		progress(&si, 0x28);
		sums_t s = area_sums(&si, NULL);
		if (si.maker == 0) {
			if (si.flow == FLOW_E) put_be32(sum9, s.v[0]);
			else { put_be16(sum9, s.v[0]); put_be16(sum9 + 2, s.v[1]); }
		} else if (si.maker == 1 || si.maker == 3) {
			put_le16(sum9, s.v[0]); put_le16(sum9 + 2, s.v[1]);
		} else {
			put_le32(sum9, s.v[0]); put_le32(sum9 + 4, s.v[1]); put_le32(sum9 + 8, s.v[2]);
		}
		break;
	}
	case 0x29: { /* signature */
		progress(&si, 0x29);
		size_t tl; uint8_t *ts = f_read(sp("target/signature"), &tl);
		uint8_t tsig[32]; memcpy(tsig, si.sig, sizeof tsig);
		if (ts) {
			memset(tsig, 0, sizeof tsig); memcpy(tsig, ts, tl < sizeof tsig ? tl : sizeof tsig);
			if (memcmp(tsig, si.sig, (size_t)si.siglen) != 0) { result = SR_TARGET; err = E_SIGNATURE; }
			free(ts);
		}
		memcpy(extra, tsig, 17);
		break;
	}
	default:
		result = SR_CMD_UNKNOWN;
	}

	uint8_t r[REC_LEN];
	const area_t *la = si.n ? &si.a[si.n - 1] : NULL;
	make_rec(r, la ? la->end : 0, 1, cmd, result, err);
	if (cmd == 0x28) memcpy(r + 9, sum9, 21);
	if (cmd == 0x29) memcpy(r + 13, extra, 17);
	chunk_add(r, REC_LEN);
	count_result(result == SR_OK, err ? err : result);
	for (int i = 0; i < 3; i++) free(im[i].img);
	free(si.set);
	pend = P_TARGET;
}

static void poll(void)
{
	const uint8_t *d; size_t n;
	if (pend == P_TARGET && chunk_pop(&d, &n)) {
		memcpy(last_rec, d, REC_LEN);
		have_last_rec = 1;
		emit(0x20, d, n);
		if (last_rec[4] == 1) reset_exchange();
		return;
	}
	if (!have_last_rec) { make_rec(last_rec, 0, 1, 0, 0x1B, 0); have_last_rec = 1; }
	emit(0x20, last_rec, REC_LEN);
}

/* 0x26: the target bytes of each area stream without requests, then 0F [result][err BE] */
static void target_read(void)
{
	setinfo_t si;
	if (!load_default(&si)) { emit1(0x26, SR_NO_DEFAULT); return; }
	emit1(0x26, SR_OK);
	uint8_t end[3] = { SR_OK, 0, 0 };
	if (f_exists(sp("target/security"))) {
		end[0] = SR_TARGET; put_be16(end + 1, E_PROTECT);
	} else {
		for (int i = 0; i < si.n; i++) {
			uint8_t *t = flash_read_area(&si.a[i]);
			for (uint32_t k = 0; k < alen(&si.a[i]); k += 4096) emit(0x26, t + k, alen(&si.a[i]) - k < 4096 ? alen(&si.a[i]) - k : 4096);
			free(t);
		}
	}
	emit(0x0F, end, 3);
	count_result(end[0] == SR_OK, E_PROTECT);
	free(si.set);
}

/* ------------------------------------------------------------------ dispatcher */
static void frame(uint8_t code, const uint8_t *d, size_t n)
{
	const uint8_t *c; size_t cl;
	trace("-> %02X len %zu", code, n);
	if (pend == P_STREAM && code == 0x0E) {
		if (chunk_pop(&c, &cl)) emit(pend_cmd, c, cl);
		else { emit_end(); reset_exchange(); }
		return;
	}
	if (pend == P_RECV && code == pend_data_code) {
		uint8_t r = recv_block(d, n);
		emit1(code, r);
		if (r != SR_OK) reset_exchange(); /* the PC gives up after a refused block */
		return;
	}
	if (pend == P_RECV && code == 0x0F) { recv_finish(); return; }
	if (pend == P_HEX && code == 0x32) {
		recvd_add(d, n);
		return; /* the PC reads no reply to hex blocks */
	}
	if (pend == P_HEX && code == 0x0F) { hex_finish(); return; }

	reset_exchange();
	pend_cmd = code;
	switch (code) {
	case 0x01: cmd_startup(); break;
	case 0x02: cmd_firmware(); break;
	case 0x03: cmd_param_set(d, n); break;
	case 0x04: cmd_param_names(); break;
	case 0x05: cmd_param_get(d, n); break;
	case 0x07: cmd_setting_names(); break;
	case 0x08: cmd_setting_set(d, n); break;
	case 0x09: cmd_setting_get(d, n); break;
	case 0x0B: cmd_hex_set(d, n); break;
	case 0x0C: cmd_hex_get(d, n); break;
	case 0x0E: emit_end(); break;
	case 0x10:
		f_wint(sp("ok_count"), 0); f_wint(sp("ng_count"), 0);
		emit1(0x10, SR_OK);
		break;
	case 0x11: cmd_ng_list(); break;
	case 0x13: cmd_hex_info(d, n); break;
	case 0x14: cmd_setting_erase(d, n); break;
	case 0x15: cmd_hex_checksum(d, n); break;
	case 0x16: break; /* end command: no reply */
	case 0x1A: cmd_set_sysinfo(d, n); break;
	case 0x1E: cmd_hex_erase(d, n); break;
	case 0x21: case 0x22: case 0x23: case 0x24: case 0x25: case 0x27: case 0x28: case 0x29: case 0x2A:
		target_command(code, d, n);
		break;
	case 0x26: target_read(); break;
	default: emit1(code, SR_CMD_UNKNOWN); break;
	}
}

/* ------------------------------------------------------------------ D2XX entry points */
/* Handles are 32-bit, as the C# side declares them (uint), never pointers. */

EXPORT uint32_t FT_OpenEx(const char *arg, uint32_t flags, uint32_t *handle)
{
	pthread_mutex_lock(&mtx);
	set_dir();
	uint32_t st = FT_DEVICE_NOT_FOUND;
	const char *want = f_exists(sp("appmode")) ? DESC_APP : DESC_NORMAL;
	if (flags == 2 && arg && strcmp(arg, want) == 0 && !f_exists(sp("detached"))) {
		mkdir(sdir, 0755);
		*handle = next_handle++;
		if (next_handle == 0) next_handle = 1;
		v_clear(&rxq); v_clear(&inq);
		reset_exchange();
		have_last_rec = 0;
		st = FT_OK;
	}
	trace("FT_OpenEx(%s) = %u", arg ? arg : "(null)", st);
	pthread_mutex_unlock(&mtx);
	return st;
}

EXPORT uint32_t FT_GetDeviceInfo(uint32_t handle, uint32_t *type, uint32_t *id, char *serial, char *desc, void *dummy)
{
	(void)dummy;
	if (handle == 0) return FT_INVALID_HANDLE;
	pthread_mutex_lock(&mtx);
	char s[20]; get_serial(s);
	if (type) *type = 5; /* FT_DEVICE_232R */
	if (id) *id = 0x04036001u;
	if (serial) { memcpy(serial, s, 15); serial[15] = 0; } /* the C# buffer holds 16 */
	if (desc) snprintf(desc, 64, "%s", DESC_NORMAL);
	pthread_mutex_unlock(&mtx);
	return FT_OK;
}

EXPORT uint32_t FT_SetTimeouts(uint32_t handle, uint32_t rd, uint32_t wr)
{
	(void)rd; (void)wr;
	return handle ? FT_OK : FT_INVALID_HANDLE;
}

EXPORT uint32_t FT_Close(uint32_t handle)
{
	return handle ? FT_OK : FT_INVALID_HANDLE;
}

EXPORT uint32_t FT_Write(uint32_t handle, const uint8_t *buf, uint32_t n, uint32_t *written)
{
	if (handle == 0) return FT_INVALID_HANDLE;
	pthread_mutex_lock(&mtx);
	v_add(&inq, buf, n);
	size_t pos = 0;
	for (;;) {
		size_t left = inq.len - pos;
		uint8_t *p = inq.p + pos;
		if (left == 0) break;
		if (p[0] == 0x20) { trace("-> 20 (poll)"); poll(); pos += 1; continue; }
		if (left < 3) break;
		size_t len = ((size_t)p[1] << 8) | p[2];
		if (left < len + 5) break;
		uint16_t crc = crc16(p, 3 + len);
		if (p[3 + len] != (uint8_t)crc || p[4 + len] != (uint8_t)(crc >> 8)) {
			trace("-> %02X bad CRC", p[0]);
			if (pend != P_HEX) emit1(p[0], SR_CRC);
		} else {
			frame(p[0], p + 3, len);
		}
		pos += len + 5;
	}
	memmove(inq.p, inq.p + pos, inq.len - pos);
	inq.len -= pos;
	if (written) *written = n;
	pthread_mutex_unlock(&mtx);
	return FT_OK;
}

/* Copies what is queued. Too little queued = OK with a short count, which the PC treats as
 * its read timeout (returned at once instead of after the timeout). */
EXPORT uint32_t FT_Read(uint32_t handle, uint8_t *buf, uint32_t n, uint32_t *got)
{
	if (handle == 0) return FT_INVALID_HANDLE;
	pthread_mutex_lock(&mtx);
	size_t avail = rxq.len - rxq.pos;
	size_t k = n < avail ? n : avail;
	if (k) memcpy(buf, rxq.p + rxq.pos, k);
	rxq.pos += k;
	if (rxq.pos == rxq.len) v_clear(&rxq);
	if (got) *got = (uint32_t)k;
	pthread_mutex_unlock(&mtx);
	return FT_OK;
}
