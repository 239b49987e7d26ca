/*
 * STAND-IN for the Windows API (kernel32 / user32) under Mono; not part of SxDiag itself.
 * src/App.config maps kernel32.dll and user32.dll to this library on non-Windows systems.
 * It holds only what src/IniFile.cs and src/ParentWin.cs declare:
 *  - GetPrivateProfileString / WritePrivateProfileString: real INI reading and writing
 *    (sections and keys case-insensitive, ';' comment lines, a NULL value deletes the key,
 *    a NULL key deletes the section).
 *  - EnableWindow / ShowWindow: no window of another process exists here; they only report
 *    success.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE_MAX_LEN 4096

/* strips white space at both ends, in place */
static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
    {
        s++;
    }
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
    {
        *--e = '\0';
    }
    return s;
}

/* a section header: returns its name (in place), else NULL */
static char *section_of(char *line)
{
    char *s = trim(line);
    char *e;
    if (*s != '[' || (e = strchr(s, ']')) == NULL)
    {
        return NULL;
    }
    *e = '\0';
    return trim(s + 1);
}

/* a "key=value" line: splits it in place, returns the key, else NULL */
static char *key_of(char *line, char **value)
{
    char *s = trim(line);
    char *eq = strchr(s, '=');
    if (*s == ';' || *s == '[' || eq == NULL)
    {
        return NULL;
    }
    *eq = '\0';
    *value = trim(eq + 1);
    return trim(s);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *path)
{
    char line[LINE_MAX_LEN];
    const char *found = def ? def : "";
    char result[LINE_MAX_LEN] = "";
    int in_section = 0;
    FILE *fp = path ? fopen(path, "r") : NULL;
    int len;

    if (fp != NULL)
    {
        while (fgets(line, sizeof(line), fp) != NULL)
        {
            char copy[LINE_MAX_LEN];
            char *name, *value;
            strcpy(copy, line);
            if ((name = section_of(copy)) != NULL)
            {
                in_section = (strcasecmp(name, section) == 0);
                continue;
            }
            if (in_section && (name = key_of(line, &value)) != NULL && strcasecmp(name, key) == 0)
            {
                strncpy(result, value, sizeof(result) - 1);
                found = result;
                break;
            }
        }
        fclose(fp);
    }

    if (size <= 0)
    {
        return 0;
    }
    len = (int)strlen(found);
    if (len > size - 1)
    {
        len = size - 1;
    }
    memcpy(buf, found, len);
    buf[len] = '\0';
    return len;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value,
                              const char *path)
{
    char line[LINE_MAX_LEN];
    char *out = NULL;
    size_t out_len = 0;
    FILE *mem = open_memstream(&out, &out_len);
    FILE *fp = fopen(path, "r");
    int in_section = 0, section_seen = 0, done = 0;

    if (mem == NULL)
    {
        return 0;
    }
    while (fp != NULL && fgets(line, sizeof(line), fp) != NULL)
    {
        char copy[LINE_MAX_LEN];
        char *name, *old;
        strcpy(copy, line);
        if ((name = section_of(copy)) != NULL)
        {
            /* leaving the section without having met the key: add it at its end */
            if (in_section && !done && key != NULL && value != NULL)
            {
                fprintf(mem, "%s=%s\n", key, value);
                done = 1;
            }
            in_section = (strcasecmp(name, section) == 0);
            section_seen |= in_section;
            if (in_section && key == NULL)
            {
                continue;   /* the whole section is deleted */
            }
        }
        else if (in_section)
        {
            if (key == NULL)
            {
                continue;
            }
            if ((name = key_of(copy, &old)) != NULL && strcasecmp(name, key) == 0)
            {
                if (value != NULL && !done)
                {
                    fprintf(mem, "%s=%s\n", key, value);
                }
                done = 1;
                continue;
            }
        }
        fputs(line, mem);
        if (line[strlen(line) - 1] != '\n')
        {
            fputc('\n', mem);
        }
    }
    if (fp != NULL)
    {
        fclose(fp);
    }
    if (!done && key != NULL && value != NULL)
    {
        if (!section_seen)
        {
            fprintf(mem, "[%s]\n", section);
        }
        fprintf(mem, "%s=%s\n", key, value);
    }
    fclose(mem);

    fp = fopen(path, "w");
    if (fp == NULL)
    {
        free(out);
        return 0;
    }
    fwrite(out, 1, out_len, fp);
    fclose(fp);
    free(out);
    return 1;
}

/* user32: a plain stand-in; reports the window as previously enabled */
int EnableWindow(int hwnd, int enable)
{
    return 0;
}

/* user32: a plain stand-in; reports the window as previously visible */
int ShowWindow(int hwnd, int cmd)
{
    return 1;
}
