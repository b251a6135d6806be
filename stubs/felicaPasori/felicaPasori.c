/*
 * felicaPasori.c
 *
 * PaSoRi カードリーダーのネイティブライブラリ felicaPasori.dll の stand-in です。
 * 本物のリーダーはないため、FelicaLib/Felica.cs が DllImport で呼び出す 6 つの関数だけを持ちます。
 * Mono は DllImport("felicaPasori.dll") を libfelicaPasori.so として読み込みます。
 *
 * リーダーにかざしたカードは、環境変数 FELICA_CARD に書かれたパスのテキストファイルです。
 * ファイルにはカードの IDm を 16 桁の 16 進数で書きます (例: 0102030405060708)。
 * 変数がない、ファイルがない、16 桁の 16 進数でないときは、カードなしとして NULL を返します。
 * 環境変数 FELICA_NO_READER があるときは、リーダーがつながっていないとして pasori_init が失敗します。
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
    int opened;
} pasori;

typedef struct
{
    unsigned char idm[8];
} felica;

pasori *pasori_open(char *dummy)
{
    pasori *p = (pasori *)malloc(sizeof(pasori));
    if (p != NULL)
    {
        p->opened = 1;
    }
    return p;
}

int pasori_init(pasori *p)
{
    return getenv("FELICA_NO_READER") != NULL ? -1 : 0;
}

void pasori_close(pasori *p)
{
    free(p);
}

/* ポーリングのたびにカードファイルを読み直します */
felica *felica_polling(pasori *p, unsigned short systemcode, unsigned char rfu, unsigned char time_slot)
{
    const char *path = getenv("FELICA_CARD");
    char buf[64];
    size_t len;
    FILE *fp;
    felica *f;
    unsigned int b;
    int i;

    if (path == NULL || (fp = fopen(path, "r")) == NULL)
    {
        return NULL;
    }
    len = fread(buf, 1, sizeof(buf) - 1, fp);
    fclose(fp);
    buf[len] = '\0';

    /* 末尾の改行と空白は除きます */
    while (len > 0 && isspace((unsigned char)buf[len - 1]))
    {
        buf[--len] = '\0';
    }
    if (len != 16)
    {
        return NULL;
    }
    for (i = 0; i < 16; i++)
    {
        if (!isxdigit((unsigned char)buf[i]))
        {
            return NULL;
        }
    }

    f = (felica *)malloc(sizeof(felica));
    if (f == NULL)
    {
        return NULL;
    }
    for (i = 0; i < 8; i++)
    {
        sscanf(buf + i * 2, "%2x", &b);
        f->idm[i] = (unsigned char)b;
    }
    return f;
}

void felica_free(felica *f)
{
    free(f);
}

/* IDm の 8 バイトをファイルの順のまま写します (Felica.getIDm が自分で裏返します) */
void felica_getidm(felica *f, unsigned char *data)
{
    memcpy(data, f->idm, 8);
}
