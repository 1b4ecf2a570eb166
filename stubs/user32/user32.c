/*
 * Stand-in for the two OEM conversion calls of Windows' user32.dll that EncodingNavisionHelper
 * uses, built as libuser32.so beside each program and test run. The OEM code page is 850 and the
 * ANSI code page 1252, as on a German Windows; glibc's iconv converts each byte, and a byte with no
 * counterpart becomes '?'. Source and destination may be the same buffer.
 */
#include <iconv.h>
#include <stddef.h>

static void convertBytes(const char *from, const char *to, const unsigned char *source, unsigned char *dest, unsigned int length)
{
    iconv_t cd = iconv_open(to, from);
    unsigned int i;
    for (i = 0; i < length; i++)
    {
        char in = (char)source[i];
        char out = '?';
        char *inPtr = &in;
        char *outPtr = &out;
        size_t inLeft = 1;
        size_t outLeft = 1;
        /* On failure nothing is written and out stays '?'. */
        if (cd != (iconv_t)-1)
        {
            iconv(cd, &inPtr, &inLeft, &outPtr, &outLeft);
        }
        dest[i] = (unsigned char)out;
    }
    if (cd != (iconv_t)-1)
    {
        iconv_close(cd);
    }
}

/* OEM bytes to ANSI bytes; returns TRUE (1). */
int OemToCharBuffA(const unsigned char *source, unsigned char *dest, unsigned int length)
{
    convertBytes("CP850", "CP1252", source, dest, length);
    return 1;
}

/* ANSI bytes to OEM bytes; returns TRUE (1). */
int CharToOemBuffA(const unsigned char *source, unsigned char *dest, unsigned int length)
{
    convertBytes("CP1252", "CP850", source, dest, length);
    return 1;
}
