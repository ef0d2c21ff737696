#!/usr/bin/env python3
"""Stand-in for the vendor's web hosts that EMPU asks for its update check (version_information)
and for Help > Find a Compiler (Languages_Database.xml).

An HTTP proxy on 127.0.0.1: a request `GET http://host/path` is answered from the file
<root>/host/path (root defaults to the www folder beside this script), 404 otherwise. Lines at
the top of a served file that begin with "##" are notes for the reader and are not served.
Mono's WebClient goes through it when http_proxy=http://127.0.0.1:<port> (start.sh sets it).

Usage: webhost.py [port [root]]   (port 0 picks a free one; the port in use is printed first)
"""
import mimetypes
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "www")


class ProxyFiles(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "").split(":")[0]).lower()
        file = os.path.normpath(os.path.join(ROOT, host, unquote(url.path).lstrip("/")))
        if not file.startswith(os.path.join(ROOT, "")) or not os.path.isfile(file):
            self.send_error(404)
            return
        with open(file, "rb") as stream:
            lines = stream.read().splitlines(keepends=True)
        while lines and lines[0].startswith(b"##"):
            lines.pop(0)
        body = b"".join(lines)
        self.send_response(200)
        self.send_header("Content-Type", mimetypes.guess_type(file)[0] or "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


def main():
    global ROOT
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    if len(sys.argv) > 2:
        ROOT = os.path.abspath(sys.argv[2])
    server = ThreadingHTTPServer(("127.0.0.1", port), ProxyFiles)
    print(server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
