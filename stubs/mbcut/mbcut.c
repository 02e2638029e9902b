/* Stand-in for the maker's native library mbcut.dll (not to be had): the named exports the
 * program's jobs call, built for Linux by stubs/mbcut/mbcut.csproj, and the numbered export #1002
 * (a secret derived from the words given). #1000 and #1001, which hide strings, are not provided;
 * their callers handle the missing entry point. */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* UTF-16 path (CharSet.Unicode) to UTF-8. */
static int to_utf8(const uint16_t *in, char *out, size_t size)
{
    size_t n = 0;
    for (; *in; in++) {
        uint32_t c = *in;
        if (c >= 0xD800 && c < 0xDC00 && in[1] >= 0xDC00 && in[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++in - 0xDC00);
        char b[4]; int k;
        if (c < 0x80) { b[0] = (char)c; k = 1; }
        else if (c < 0x800) { b[0] = (char)(0xC0 | c >> 6); b[1] = (char)(0x80 | (c & 0x3F)); k = 2; }
        else if (c < 0x10000) { b[0] = (char)(0xE0 | c >> 12); b[1] = (char)(0x80 | (c >> 6 & 0x3F)); b[2] = (char)(0x80 | (c & 0x3F)); k = 3; }
        else { b[0] = (char)(0xF0 | c >> 18); b[1] = (char)(0x80 | (c >> 12 & 0x3F)); b[2] = (char)(0x80 | (c >> 6 & 0x3F)); b[3] = (char)(0x80 | (c & 0x3F)); k = 4; }
        if (n + k >= size) return 0;
        memcpy(out + n, b, k); n += k;
    }
    out[n] = 0;
    return 1;
}

/* Writes this machine's id into buffer; returns the buffer size on success, 0 otherwise. */
unsigned int GetUniqueMachineId(char *buffer, unsigned int size)
{
    const char *files[] = { "/etc/machine-id", "/var/lib/dbus/machine-id" };
    for (int i = 0; i < 2 && size > 0; i++) {
        FILE *f = fopen(files[i], "r");
        if (!f) continue;
        size_t n = fread(buffer, 1, size - 1, f);
        fclose(f);
        while (n > 0 && (buffer[n - 1] == '\n' || buffer[n - 1] == ' ')) n--;
        buffer[n] = 0;
        if (n > 0) return size;
    }
    return 0;
}

/* Overwrites the file's contents (1, 3 or 7 passes for the Basic, Thorough and Paranoid modes),
 * then deletes it. errorCode gets errno on failure. */
unsigned char ShredFile(const uint16_t *filePath, int shredLevel, unsigned int *errorCode)
{
    char path[4096];
    int passes = shredLevel == 1 ? 1 : shredLevel == 2 ? 3 : shredLevel == 3 ? 7 : 0;
    *errorCode = 0;
    if (!filePath || !to_utf8(filePath, path, sizeof path)) { *errorCode = EINVAL; return 0; }
    if (passes == 0) { *errorCode = EINVAL; return 0; }
    int fd = open(path, O_WRONLY);
    struct stat st;
    if (fd < 0 || fstat(fd, &st) != 0) { *errorCode = errno; if (fd >= 0) close(fd); return 0; }
    unsigned char block[4096];
    for (int p = 0; p < passes; p++) {
        memset(block, p % 2 ? 0xFF : 0x00, sizeof block);
        if (lseek(fd, 0, SEEK_SET) < 0) { *errorCode = errno; close(fd); return 0; }
        for (off_t left = st.st_size; left > 0;) {
            ssize_t w = write(fd, block, left < (off_t)sizeof block ? (size_t)left : sizeof block);
            if (w <= 0) { *errorCode = errno; close(fd); return 0; }
            left -= w;
        }
        fsync(fd);
    }
    close(fd);
    if (unlink(path) != 0) { *errorCode = errno; return 0; }
    return 1;
}

/* Export #1002 (the build renames it): derives a secret from the input characters, the FNV-1a
 * hashes of the input under four seeds rendered as 64 hex characters, written into output (at
 * most *outputCount characters). *outputCount gets the count written. Returns 0 on empty input
 * or a buffer too small. */
unsigned char DeriveSecret(unsigned int wordCount, unsigned int wordCount2, const uint16_t *input,
                           unsigned int inputCount, uint16_t *output, unsigned int *outputCount)
{
    (void)wordCount; (void)wordCount2;
    const unsigned int length = 64;
    if (!input || inputCount == 0 || !output || !outputCount || *outputCount < length) return 0;
    for (unsigned int lane = 0; lane < 4; lane++) {
        uint64_t h = 0xcbf29ce484222325ULL ^ (lane * 0x9E3779B97F4A7C15ULL);
        for (unsigned int i = 0; i < inputCount; i++) {
            h = (h ^ (input[i] & 0xFF)) * 0x100000001b3ULL;
            h = (h ^ (input[i] >> 8)) * 0x100000001b3ULL;
        }
        for (int k = 0; k < 16; k++)
            output[lane * 16 + k] = "0123456789abcdef"[(h >> (60 - 4 * k)) & 0xF];
    }
    *outputCount = length;
    return 1;
}
