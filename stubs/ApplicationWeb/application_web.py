#!/usr/bin/env python3
# Stand-in for the vendor's web app API (a whole host program with its sign-in service, which can't be had
# here): on 127.0.0.1 it answers the two calls the desktop program makes before it opens a web page,
# GetTimeServer (the machine's time) and AddTokenForConnectionFromDesktop (the token, sent in the "Token"
# header, is taken); every other request gets 404, the program's own "request failed" path.
import json, sys
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class ApplicationWeb(BaseHTTPRequestHandler):
    def repondre(self, code, valeur=None):
        corps = json.dumps(valeur).encode() if valeur is not None else b""
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(corps)))
        self.end_headers()
        self.wfile.write(corps)

    def do_GET(self):
        action = self.path.split("?")[0].rstrip("/").rsplit("/", 1)[-1]
        if action == "GetTimeServer":
            return self.repondre(200, datetime.now().strftime("%Y-%m-%dT%H:%M:%S"))
        if action == "AddTokenForConnectionFromDesktop":
            return self.repondre(200 if self.headers.get("Token") else 400, True if self.headers.get("Token") else None)
        self.repondre(404)

    do_POST = do_GET

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 5086), ApplicationWeb).serve_forever()
