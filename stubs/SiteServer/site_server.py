#!/usr/bin/env python3
"""Stand-in for the vendor's web site (stubs/SiteServer).

A tiny HTTP server on 127.0.0.1 that the program reaches through the http_proxy
environment variable (Mono's WebClient honours it). It prints each request line.
As licence server it always refuses: the answer carries no key, so RSA.Check fails
and the program shows "Wrong key". For the update check it answers that there is
no update (an empty reply). Any other page gets a short placeholder text.
It issues no licences and knows no key.

Usage: python3 site_server.py [port]   (default 8765)
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.0"

    def answer(self, code, body):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(data)

    def do_GET(self):
        print(self.requestline, flush=True)
        path = self.path.lower()
        if "checkforupdates" in path:
            self.answer(200, "")            # no update
        elif "/activation" in path:
            self.answer(200, "")            # licence server: no key, always refused
        else:
            self.answer(200, "Stand-in for the vendor's site.\n")

    do_POST = do_GET
    do_HEAD = do_GET

    def do_CONNECT(self):
        # HTTPS cannot be served here: the program then reports that it cannot connect.
        print(self.requestline, flush=True)
        self.answer(501, "")

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("SiteServer on http://127.0.0.1:%d (use http_proxy=http://127.0.0.1:%d)" % (port, port), flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
