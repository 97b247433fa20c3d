/*
 * Stand-in for the firing module (the device on the serial port that the oxy_* methods of
 * mainForm talk to). It is not the device: it answers the byte protocol of those methods on a
 * pseudo-terminal, so that the program's own code runs end to end, and keeps what a run did.
 *
 *   firingmodule PORT STATE [SERIAL] [VERSION]
 *
 * PORT is made a link to its pseudo-terminal (a name under /dev/ttyACM* shows in the
 * program's port list); STATE is a folder where fired.log gets "line milliseconds" for each
 * line fired and external.bin the external memory after each write. SERIAL (712345678) and
 * VERSION (2.6) are what its internal memory holds at 1016..1019 and 1021, 1022.
 */
#define _XOPEN_SOURCE 600
#define _DEFAULT_SOURCE
#include <fcntl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define ACK 0x84
#define CONNECTION_ACK 0x81
#define ERROR 0x85
#define NOT_CONNECTED 0x8F

static int master;
static const char *port, *state;
static unsigned char internal[1024], external[65536];
static int pcMode;
static struct timespec start;

static void quit(int sig)
{
    unlink(port);
    _exit(0);
}

static int get(void)
{
    unsigned char b;
    if (read(master, &b, 1) != 1)
        return -1;
    return b;
}

static void put(unsigned char b)
{
    if (write(master, &b, 1) != 1)
        quit(0);
}

static int hexDigit(int c)
{
    return c >= 'A' ? (c & ~0x20) - 'A' + 10 : c - '0';
}

// a byte sent as two hex characters
static int getHex(void)
{
    int h = hexDigit(get());
    return (h << 4) | hexDigit(get());
}

// a byte answered as two hex characters, each acknowledged by the program
static void putHex(unsigned char v)
{
    const char *digits = "0123456789ABCDEF";
    put(digits[v >> 4]);
    get();
    put(digits[v & 15]);
    get();
}

static void saveExternal(void)
{
    char path[4096];
    snprintf(path, sizeof path, "%s/external.bin", state);
    FILE *f = fopen(path, "wb");
    fwrite(external, 1, sizeof external, f);
    fclose(f);
}

static void fired(int line)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    long ms = (now.tv_sec - start.tv_sec) * 1000 + (now.tv_nsec - start.tv_nsec) / 1000000;
    char path[4096];
    snprintf(path, sizeof path, "%s/fired.log", state);
    FILE *f = fopen(path, "a");
    fprintf(f, "%d %ld\n", line, ms);
    fclose(f);
}

static void command(int c)
{
    int n, address, i;
    switch (c)
    {
    case 0x80: // début de connexion
        put(CONNECTION_ACK);
        break;
    case 0x04: // fin de connexion
        pcMode = 0;
        put(CONNECTION_ACK);
        break;
    case 0x86: // type
        putHex('O');
        putHex('X');
        putHex('Y');
        break;
    case 0x87: // version circuit
        putHex(3);
        break;
    case 0x88: // version originale
        putHex(1);
        break;
    case 0x89: // eeprom interne, adresse sur 4 caractères, octet fort d'abord
        address = getHex() << 8;
        address |= getHex();
        putHex(internal[address & 1023]);
        break;
    case 0xA0: // mode tir PC
        pcMode = 1;
        put(ACK);
        break;
    case 0xA1: // tir d'une voie
        n = getHex() << 8;
        n |= getHex();
        if (pcMode)
            fired(n);
        put(pcMode ? ACK : NOT_CONNECTED);
        break;
    case 0xA2: // vérification du mode tir PC
        put(pcMode ? ACK : NOT_CONNECTED);
        break;
    case 0x99: // écriture de l'eeprom externe : nombre, adresse octet faible d'abord, données
        n = getHex();
        address = getHex();
        address |= getHex() << 8;
        for (i = 0; i < n; i++)
            external[(address + i) & 0xFFFF] = getHex();
        saveExternal();
        put(ACK);
        break;
    case 0x98: // lecture de l'eeprom externe
        n = getHex();
        address = getHex();
        address |= getHex() << 8;
        for (i = 0; i < n; i++)
            putHex(external[(address + i) & 0xFFFF]);
        break;
    default:
        put(ERROR);
        break;
    }
}

int main(int argc, char **argv)
{
    if (argc < 3)
    {
        fprintf(stderr, "usage: %s PORT STATE [SERIAL] [VERSION]\n", argv[0]);
        return 2;
    }
    port = argv[1];
    state = argv[2];
    unsigned int serial = argc > 3 ? strtoul(argv[3], NULL, 10) : 712345678u;
    int major = 2, minor = 6;
    if (argc > 4)
        sscanf(argv[4], "%d.%d", &major, &minor);
    memcpy(internal + 1016, &serial, 4);
    internal[1021] = major;
    internal[1022] = minor;

    master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master))
        return 1;
    // an end held open keeps the line up while the program has closed its port
    int slave = open(ptsname(master), O_RDWR | O_NOCTTY);
    struct termios raw;
    tcgetattr(slave, &raw);
    cfmakeraw(&raw);
    tcsetattr(slave, TCSANOW, &raw);
    unlink(port);
    if (symlink(ptsname(master), port))
    {
        perror(port);
        return 1;
    }
    signal(SIGTERM, quit);
    signal(SIGINT, quit);
    clock_gettime(CLOCK_MONOTONIC, &start);
    printf("%s -> %s\n", port, ptsname(master));
    fflush(stdout);

    int c;
    while ((c = get()) >= 0)
        command(c);
    quit(0);
    return 0;
}
