/*
 * Stand-in for the array maker's native library libpynocred and for the storage array behind
 * it, neither of which can be had here. It keeps login sessions in memory and answers a web API
 * call with a JSON object made from that call. Return codes are those of src/pyno/PynoErrCode.cs.
 * The README's test command builds it as libpynocred.dll.so beside the test and example programs.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

enum { NO_ERR = 1, UNKNOWN_ERR, NOMEM_ERR, INVAL_ERR, LOGIN_FAILED, PROCESS_FAILED };

struct session {
    char token[40];
    struct session *next;
};

static struct session *open_sessions;
static unsigned long sessions_made;

static int empty(const char *s) { return s == NULL || *s == '\0'; }

static struct session **find_session(const char *token)
{
    struct session **s = &open_sessions;
    while (*s != NULL && strcmp((*s)->token, token) != 0)
        s = &(*s)->next;
    return s;
}

/* JSON text checks, after RFC 8259: each returns the end of what it read, or NULL. */
static const char *json_value(const char *p, int depth);

static const char *json_space(const char *p)
{
    while (*p == ' ' || *p == '\t' || *p == '\n' || *p == '\r')
        p++;
    return p;
}

static const char *json_string(const char *p)
{
    if (*p++ != '"')
        return NULL;
    while (*p != '"') {
        if ((unsigned char)*p < 0x20)
            return NULL;
        if (*p++ != '\\')
            continue;
        if (*p == 'u') {
            for (int i = 1; i <= 4; i++)
                if (!isxdigit((unsigned char)p[i]))
                    return NULL;
            p += 5;
        } else if (*p != '\0' && strchr("\"\\/bfnrt", *p) != NULL) {
            p++;
        } else {
            return NULL;
        }
    }
    return p + 1;
}

static const char *json_digits(const char *p)
{
    if (!isdigit((unsigned char)*p))
        return NULL;
    while (isdigit((unsigned char)*p))
        p++;
    return p;
}

static const char *json_number(const char *p)
{
    if (*p == '-')
        p++;
    if (*p == '0')
        p++;
    else if ((p = json_digits(p)) == NULL)
        return NULL;
    if (*p == '.' && (p = json_digits(p + 1)) == NULL)
        return NULL;
    if (*p == 'e' || *p == 'E') {
        p++;
        if (*p == '+' || *p == '-')
            p++;
        p = json_digits(p);
    }
    return p;
}

static const char *json_value(const char *p, int depth)
{
    p = json_space(p);
    if (*p == '{' || *p == '[') {
        char close = *p == '{' ? '}' : ']';
        if (depth > 64)
            return NULL;
        p = json_space(p + 1);
        if (*p == close)
            return p + 1;
        for (;;) {
            if (close == '}') {
                if ((p = json_string(p)) == NULL || *(p = json_space(p)) != ':')
                    return NULL;
                p++;
            }
            if ((p = json_value(p, depth + 1)) == NULL)
                return NULL;
            p = json_space(p);
            if (*p == close)
                return p + 1;
            if (*p++ != ',')
                return NULL;
            p = json_space(p);
        }
    }
    if (*p == '"')
        return json_string(p);
    if (strncmp(p, "true", 4) == 0 || strncmp(p, "null", 4) == 0)
        return p + 4;
    if (strncmp(p, "false", 5) == 0)
        return p + 5;
    return json_number(p);
}

static int json_object(const char *p)
{
    p = json_space(p);
    return *p == '{' && (p = json_value(p, 0)) != NULL && *json_space(p) == '\0';
}

/* Appends s as a JSON string; out has room for six bytes a character. */
static char *json_put_string(char *out, const char *s)
{
    *out++ = '"';
    for (; *s != '\0'; s++) {
        if (*s == '"' || *s == '\\')
            *out++ = '\\';
        if ((unsigned char)*s < 0x20)
            out += sprintf(out, "\\u%04x", (unsigned char)*s);
        else
            *out++ = *s;
    }
    *out++ = '"';
    return out;
}

int DotNetCreateLoginSession(const char *ip, int port, const char *protocol, const char *account,
                             const char *passwd, char *token, int len)
{
    if (empty(ip) || empty(account) || port < 1 || port > 65535 || protocol == NULL
        || (strcmp(protocol, "http") != 0 && strcmp(protocol, "https") != 0))
        return INVAL_ERR;
    if (empty(passwd))
        return LOGIN_FAILED;
    struct session *s = malloc(sizeof *s);
    if (s == NULL)
        return NOMEM_ERR;
    snprintf(s->token, sizeof s->token, "pyno-%ld-%lu", (long)getpid(), ++sessions_made);
    if (token == NULL || len <= 0 || strlen(s->token) >= (size_t)len) {
        free(s);
        return NOMEM_ERR;
    }
    strcpy(token, s->token);
    s->next = open_sessions;
    open_sessions = s;
    return NO_ERR;
}

int DotNetDestroyLoginSession(const char *token, int len)
{
    (void)len;
    if (empty(token))
        return INVAL_ERR;
    struct session **s = find_session(token);
    if (*s == NULL)
        return INVAL_ERR;
    struct session *closed = *s;
    *s = closed->next;
    free(closed);
    return NO_ERR;
}

int DotNetSendWebAPIWithSession(const char *token, const char *api, int version, const char *method,
                                const char *params, char *res, int len)
{
    if (empty(token) || *find_session(token) == NULL || empty(api) || empty(method)
        || params == NULL || !json_object(params))
        return INVAL_ERR;
    char *reply = malloc(6 * (strlen(api) + strlen(method)) + strlen(params) + 128);
    if (reply == NULL)
        return NOMEM_ERR;
    char *end = reply + sprintf(reply, "{\"success\":true,\"data\":{\"api\":");
    end = json_put_string(end, api);
    end += sprintf(end, ",\"version\":%d,\"method\":", version);
    end = json_put_string(end, method);
    end += sprintf(end, ",\"params\":%s}}", params);
    int err = NO_ERR;
    if (res == NULL || len <= 0 || end - reply >= len)
        err = NOMEM_ERR;
    else
        strcpy(res, reply);
    free(reply);
    return err;
}
