#!/usr/bin/env python3
"""Stand-in for the campus information web server (http://campus-info.example/).

It serves the files in its own folder by name over HTTP on a loopback port, answering proxy-form
requests (GET http://campus-info.example/Test.html) as well, and 404 for a name it doesn't hold.
Run as `server.py COMMAND...`: it starts, runs COMMAND with http_proxy pointing at itself, stops,
and exits with COMMAND's exit code.
"""
import os
import subprocess
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

FOLDER = os.path.dirname(os.path.abspath(__file__))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        name = os.path.basename(urlsplit(self.path).path)
        path = os.path.join(FOLDER, name)
        if not name or name.endswith(".py") or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as page:
            body = page.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


def main():
    server = ThreadingHTTPServer(("127.0.0.1", 0), Handler)
    threading.Thread(target=server.serve_forever, daemon=True).start()
    env = dict(os.environ, http_proxy="http://127.0.0.1:%d" % server.server_address[1])
    try:
        code = subprocess.call(sys.argv[1:], env=env)
    finally:
        server.shutdown()
    sys.exit(code)


if __name__ == "__main__":
    main()
