/*
 * Stand-in for the native part of the PPS server: the HTTPS server and the native helpers of the
 * mixed-mode image (AllocateNative, FreeNative, new, delete). It serves plain HTTP on 127.0.0.1 at
 * the bridge's port, one request at a time on a thread of its own, and reaches the managed side
 * only through the callbacks in BridgeT; the certificate folder is not used.
 *   GET  /                               the user name
 *   GET  /auth?uname=&pwd=&domain=       AuthFn's number
 *   GET  /printers                       EnumPrintersFn's list, then FreeMem
 *   GET  /show?pids=                     ShowWindowFn
 *   POST /scan?wkf=&path=&filename=      the body saved to a temporary file, then FileReceiverFn
 */
#include <arpa/inet.h>
#include <errno.h>
#include <netinet/in.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <unistd.h>

/* Laid out as BridgeT in PPSServer/src/BridgeT.cs. */
typedef struct {
    void *pObj;
    void (*FileReceiverFn)(void *pObj, const char *imgFilePath, const char *wkf, const char *path,
                           const char *filename, int result);
    void (*ShowWindowFn)(void *pObj, const char *processIds);
    void (*SetConflictFn)(void *pObj);
    int (*AuthFn)(void *pObj, const char *uname, const char *pwd, const char *domain);
    void (*EnumPrintersFn)(void *pObj, char **ppList);
    void (*FreeMem)(char *data);
    int port;
    char *wkfFolder;
    char *certFolder;
    char *userName;
} BridgeT;

void *AllocateNative(unsigned int size) { return malloc(size); }
void FreeNative(void *p) { free(p); }
void *new(unsigned int size) { return malloc(size); }
void delete(void *p) { free(p); }

/* A started server, found again by its bridge in Dispose. */
typedef struct server {
    BridgeT *bridge;
    int sock;
    volatile int stopping;
    pthread_t thread;
    struct server *next;
} server;

static server *servers;
static pthread_mutex_t servers_lock = PTHREAD_MUTEX_INITIALIZER;

static int hex_digit(char c)
{
    if (c >= '0' && c <= '9') return c - '0';
    if (c >= 'a' && c <= 'f') return c - 'a' + 10;
    if (c >= 'A' && c <= 'F') return c - 'A' + 10;
    return -1;
}

/* NAME's value in the query string QUERY, percent-decoded into a new string; "" when missing. */
static char *query_value(const char *query, const char *name)
{
    size_t name_len = strlen(name);
    const char *p = query;
    while (p && *p) {
        const char *end = strchr(p, '&');
        size_t len = end ? (size_t)(end - p) : strlen(p);
        if (len > name_len && strncmp(p, name, name_len) == 0 && p[name_len] == '=') {
            const char *v = p + name_len + 1, *v_end = p + len;
            char *out = malloc(v_end - v + 1), *o = out;
            while (v < v_end) {
                if (*v == '%' && v + 2 < v_end && hex_digit(v[1]) >= 0 && hex_digit(v[2]) >= 0) {
                    *o++ = (char)(hex_digit(v[1]) * 16 + hex_digit(v[2]));
                    v += 3;
                } else {
                    *o++ = *v == '+' ? ' ' : *v;
                    v++;
                }
            }
            *o = '\0';
            return out;
        }
        p = end ? end + 1 : NULL;
    }
    return strdup("");
}

static void respond(int client, const char *status, const char *body)
{
    char head[256];
    size_t len = strlen(body);
    int n = snprintf(head, sizeof head,
                     "HTTP/1.0 %s\r\nContent-Type: text/plain; charset=utf-8\r\n"
                     "Content-Length: %zu\r\nConnection: close\r\n\r\n", status, len);
    send(client, head, n, MSG_NOSIGNAL);
    send(client, body, len, MSG_NOSIGNAL);
}

/* Reads one request: the head up to its blank line, then Content-Length bytes of body. */
static char *read_request(int client, char **body, size_t *body_len)
{
    size_t cap = 4096, len = 0, head_len = 0, content_length = 0;
    char *buf = malloc(cap + 1);
    for (;;) {
        if (head_len && len >= head_len + content_length) break;
        if (len == cap) buf = realloc(buf, (cap *= 2) + 1);
        ssize_t n = recv(client, buf + len, cap - len, 0);
        if (n <= 0) break;
        len += n;
        buf[len] = '\0';
        char *blank = head_len ? NULL : strstr(buf, "\r\n\r\n");
        if (blank) {
            head_len = blank - buf + 4;
            for (char *line = strstr(buf, "\r\n"); line && line < blank; line = strstr(line + 2, "\r\n"))
                if (strncasecmp(line + 2, "Content-Length:", 15) == 0)
                    content_length = strtoul(line + 17, NULL, 10);
        }
    }
    buf[len] = '\0';
    if (!head_len) {
        free(buf);
        return NULL;
    }
    *body = buf + head_len;
    *body_len = len - head_len < content_length ? len - head_len : content_length;
    return buf;
}

static void handle(BridgeT *b, int client)
{
    char *body;
    size_t body_len;
    char *req = read_request(client, &body, &body_len);
    if (!req) return;
    char method[8] = "", target[4096] = "";
    sscanf(req, "%7s %4095s", method, target);
    char *query = strchr(target, '?');
    if (query) *query++ = '\0';
    int get = strcmp(method, "GET") == 0;

    if (get && strcmp(target, "/") == 0) {
        respond(client, "200 OK", b->userName);
    } else if (get && strcmp(target, "/auth") == 0) {
        char *uname = query_value(query, "uname"), *pwd = query_value(query, "pwd"),
             *domain = query_value(query, "domain"), number[16];
        snprintf(number, sizeof number, "%d", b->AuthFn(b->pObj, uname, pwd, domain));
        respond(client, "200 OK", number);
        free(uname), free(pwd), free(domain);
    } else if (get && strcmp(target, "/printers") == 0) {
        char *list = NULL;
        b->EnumPrintersFn(b->pObj, &list);
        respond(client, "200 OK", list ? list : "");
        if (list) b->FreeMem(list);
    } else if (get && strcmp(target, "/show") == 0) {
        char *pids = query_value(query, "pids");
        b->ShowWindowFn(b->pObj, pids);
        respond(client, "200 OK", "");
        free(pids);
    } else if (strcmp(method, "POST") == 0 && strcmp(target, "/scan") == 0) {
        const char *tmp = getenv("TMPDIR");
        char file[4096];
        snprintf(file, sizeof file, "%s/pps-scan-XXXXXX", tmp && *tmp ? tmp : "/tmp");
        int fd = mkstemp(file);
        if (fd < 0 || write(fd, body, body_len) != (ssize_t)body_len) {
            respond(client, "500 Internal Server Error", strerror(errno));
        } else {
            char *wkf = query_value(query, "wkf"), *path = query_value(query, "path"),
                 *filename = query_value(query, "filename");
            b->FileReceiverFn(b->pObj, file, wkf, path, filename, 0);
            respond(client, "200 OK", "");
            free(wkf), free(path), free(filename);
        }
        if (fd >= 0) close(fd);
    } else {
        respond(client, "404 Not Found", "");
    }
    free(req);
}

typedef struct {
    BridgeT *bridge;
    int client;
} request;

static void *handle_request(void *arg)
{
    request *req = arg;
    handle(req->bridge, req->client);
    return NULL;
}

/* Each request is handled on a thread that ends with it and is joined before the next: a thread
 * that has called into Mono stays attached to it, and a long-lived one blocked in accept would
 * keep the runtime from shutting down. */
static void *serve(void *arg)
{
    server *srv = arg;
    while (!srv->stopping) {
        request req = { srv->bridge, accept(srv->sock, NULL, NULL) };
        pthread_t worker;
        if (req.client < 0) continue;
        if (pthread_create(&worker, NULL, handle_request, &req) == 0) pthread_join(worker, NULL);
        close(req.client);
    }
    return NULL;
}

int server_start(BridgeT *bridge)
{
    struct sockaddr_in addr;
    int one = 1, sock = socket(AF_INET, SOCK_STREAM, 0);
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_port = htons((unsigned short)bridge->port);
    addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (sock >= 0) setsockopt(sock, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (sock < 0 || bind(sock, (struct sockaddr *)&addr, sizeof addr) != 0 || listen(sock, 16) != 0) {
        if (sock >= 0) close(sock);
        bridge->SetConflictFn(bridge->pObj);
        return 1;
    }
    server *srv = calloc(1, sizeof *srv);
    srv->bridge = bridge;
    srv->sock = sock;
    pthread_mutex_lock(&servers_lock);
    srv->next = servers;
    servers = srv;
    pthread_mutex_unlock(&servers_lock);
    pthread_create(&srv->thread, NULL, serve, srv);
    return 0;
}

void Dispose(BridgeT *bridge)
{
    server **link, *srv = NULL;
    pthread_mutex_lock(&servers_lock);
    for (link = &servers; *link; link = &(*link)->next) {
        if ((*link)->bridge == bridge) {
            srv = *link;
            *link = srv->next;
            break;
        }
    }
    pthread_mutex_unlock(&servers_lock);
    if (!srv) return;
    srv->stopping = 1;
    shutdown(srv->sock, SHUT_RDWR);
    pthread_join(srv->thread, NULL);
    close(srv->sock);
    free(srv);
}
