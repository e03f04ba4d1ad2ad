#!/usr/bin/env python3
# Stand-in for the vendor's licensing API (a licence server, which can't be had here): it listens on
# 127.0.0.1 and refuses every request, so the program's login ends on its own refusal.
import json, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

class Refus(BaseHTTPRequestHandler):
    def refuser(self):
        longueur = int(self.headers.get("Content-Length") or 0)
        if longueur:
            self.rfile.read(longueur)
        corps = json.dumps({"message": "Accès refusé"}).encode()
        self.send_response(403)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(corps)))
        self.end_headers()
        self.wfile.write(corps)
    do_GET = do_POST = do_PUT = do_DELETE = refuser

    def log_message(self, *args):
        pass

if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 5081), Refus).serve_forever()
