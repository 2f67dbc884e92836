#!/usr/bin/env python3
# Stand-in for the update server: serves the text of the given file for every GET, on 127.0.0.1.
# Usage: python3 stubs/update-server.py VERSION_FILE [PORT]
# The program reaches it through http_proxy=http://127.0.0.1:PORT (UpdateCheck's address stays).
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        with open(sys.argv[1], "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


port = int(sys.argv[2]) if len(sys.argv) > 2 else 8080
HTTPServer(("127.0.0.1", port), Handler).serve_forever()
