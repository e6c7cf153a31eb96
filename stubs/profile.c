/* Stand-in for the Win32 profile calls GetPrivateProfileString and WritePrivateProfileString
   (KERNEL32.DLL), which SYRIREL.IniCtrl imports: preloaded with LD_PRELOAD so that Mono finds them. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define LINE_LEN 4096

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* Section name of a "[name]" line, cut in place; NULL for any other line. */
static char *section_of(char *line)
{
    char *s = trim(line), *end;
    if (*s != '[' || (end = strchr(s, ']')) == NULL) return NULL;
    *end = '\0';
    return trim(s + 1);
}

/* Splits a "key=value" line in place; 0 when the line has no '='. */
static int split_entry(char *line, char **key, char **value)
{
    char *eq = strchr(line, '=');
    if (eq == NULL) return 0;
    *eq = '\0';
    *key = trim(line);
    *value = trim(eq + 1);
    return 1;
}

static unsigned int copy_out(const char *value, char *buff, unsigned int size)
{
    size_t len = strlen(value);
    if (size == 0) return 0;
    if (len > size - 1) len = size - 1;
    memcpy(buff, value, len);
    buff[len] = '\0';
    return (unsigned int)len;
}

unsigned int GetPrivateProfileString(const char *section, const char *entry, const char *deflt,
                                     char *buff, unsigned int size, const char *file)
{
    char line[LINE_LEN], *name, *key, *value;
    int in_section = 0;
    FILE *fp = fopen(file, "r");
    if (fp != NULL) {
        while (fgets(line, sizeof line, fp) != NULL) {
            if ((name = section_of(line)) != NULL) {
                in_section = strcasecmp(name, section) == 0;
            } else if (in_section && split_entry(line, &key, &value) && strcasecmp(key, entry) == 0) {
                fclose(fp);
                return copy_out(value, buff, size);
            }
        }
        fclose(fp);
    }
    return copy_out(deflt != NULL ? deflt : "", buff, size);
}

int WritePrivateProfileString(const char *section, const char *entry, const char *value, const char *file)
{
    char **lines = NULL, line[LINE_LEN], copy[LINE_LEN], *name, *key, *old;
    size_t count = 0, i, end_of_section = 0;
    int in_section = 0, found_section = 0, replaced = 0;
    FILE *fp = fopen(file, "r");
    if (fp != NULL) {
        while (fgets(line, sizeof line, fp) != NULL) {
            line[strcspn(line, "\r\n")] = '\0';
            lines = realloc(lines, (count + 1) * sizeof *lines);
            lines[count++] = strdup(line);
        }
        fclose(fp);
    }
    for (i = 0; i < count && !replaced; i++) {
        strcpy(copy, lines[i]);
        if ((name = section_of(copy)) != NULL) {
            in_section = strcasecmp(name, section) == 0;
            if (in_section) {
                found_section = 1;
                end_of_section = i + 1;
            }
        } else if (in_section) {
            if (*trim(copy) != '\0') end_of_section = i + 1;
            if (split_entry(copy, &key, &old) && strcasecmp(key, entry) == 0) {
                snprintf(line, sizeof line, "%s=%s", entry, value);
                free(lines[i]);
                lines[i] = strdup(line);
                replaced = 1;
            }
        }
    }
    if ((fp = fopen(file, "w")) == NULL) return 0;
    for (i = 0; i < count; i++) {
        if (!replaced && found_section && i == end_of_section) fprintf(fp, "%s=%s\r\n", entry, value);
        fprintf(fp, "%s\r\n", lines[i]);
        free(lines[i]);
    }
    if (!replaced && found_section && end_of_section == count) fprintf(fp, "%s=%s\r\n", entry, value);
    if (!found_section) fprintf(fp, "[%s]\r\n%s=%s\r\n", section, entry, value);
    free(lines);
    return fclose(fp) == 0;
}
