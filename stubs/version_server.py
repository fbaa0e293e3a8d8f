# Stand-in for the version page server (CWebClient.kVersionPageUrl), which can't be had here.
# It answers a GET of the version page with the version text it is started with, nothing else.
# The program reaches it as an HTTP proxy: http_proxy=http://127.0.0.1:PORT mono RmsCreator.exe
# Usage: python3 stubs/version_server.py VERSION [PORT]   (PORT defaults to 8080)
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class VersionPage(BaseHTTPRequestHandler):
    def do_GET(self):
        if not self.path.endswith("/RmsCreator/ver.txt"):
            self.send_error(404)
            return
        body = sys.argv[1].encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


port = int(sys.argv[2]) if len(sys.argv) > 2 else 8080
HTTPServer(("127.0.0.1", port), VersionPage).serve_forever()
