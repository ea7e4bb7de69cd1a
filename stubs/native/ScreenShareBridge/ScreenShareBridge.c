/* Stand-in for ScreenShareBridge.dll, the WebRTC engine behind DALVOVIK.ScreenShare's
 * ScreenShareBridge (capture of the shared window, encoding, streaming to the viewers), plain:
 * a session holds its outbound callback and capture target and takes the viewers' signalling
 * messages, but no stream is negotiated or sent, so a viewer stays at its waiting page. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef void (*outbound_callback)(intptr_t user_data, const char *channel_id, const char *json);

typedef struct {
    outbound_callback outbound;
    intptr_t user_data;
    char *waiting_text;
    intptr_t hwnd;
    int width, height;
} session;

void *bridge_webrtc_create(outbound_callback callback, intptr_t user_data, const char *waiting_frame_text)
{
    session *s = calloc(1, sizeof(session));
    s->outbound = callback;
    s->user_data = user_data;
    s->waiting_text = strdup(waiting_frame_text ? waiting_frame_text : "");
    return s;
}

int bridge_webrtc_set_capture_target(session *s, intptr_t hwnd, int width, int height)
{
    if (!s)
        return 0;
    s->hwnd = hwnd;
    s->width = width;
    s->height = height;
    return 1;
}

void bridge_webrtc_on_channel_message(session *s, const char *channel_id, const char *json)
{
    (void)s; (void)channel_id; (void)json;
}

void bridge_webrtc_on_channel_closed(session *s, const char *channel_id)
{
    (void)s; (void)channel_id;
}

void bridge_webrtc_destroy(session *s)
{
    if (!s)
        return;
    free(s->waiting_text);
    free(s);
}
