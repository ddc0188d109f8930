#!/usr/bin/env python3
# Stand-in for the update and statistics server, a host these machines lack: serves on 127.0.0.1
# the two answers the program's update check asks for, "version" (the newest program version on
# the first line, the channel list version on the second) and "channels" (a channel list file),
# and takes the program's posts (usage statistics, broken-channel reports) under whatever method
# name and path they come with, printing each post's path and body.
#   python3 stubs/UpdateServer/server.py --port 8765 --version 9.0.0.0 --channels-version 2.0.0.0 \
#       --channels src/RALRATRO/Library/Channels.xml
# Then set <UrlUpdate>http://127.0.0.1:8765/</UrlUpdate> and <UrlStats>…</UrlStats> in the settings
# file beside the user's data (see the README).
import argparse
import http.server

parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, default=8765)
parser.add_argument("--version", default="1.0.0.0")
parser.add_argument("--channels-version", default="1.0.0.0")
parser.add_argument("--channels", required=True)
args = parser.parse_args()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path.rstrip("/").endswith("/version"):
            body = (args.version + "\n" + args.channels_version + "\n").encode()
        elif self.path.rstrip("/").endswith("/channels"):
            with open(args.channels, "rb") as f:
                body = f.read()
        else:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_post(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        print(self.command, self.path, body.decode("utf-8", "replace"), flush=True)
        self.send_response(200)
        self.send_header("Content-Length", "0")
        self.end_headers()

    def __getattr__(self, name):
        # The program names its post method with a string of its own: any method but GET posts.
        if name.startswith("do_"):
            return self.do_post
        raise AttributeError(name)


http.server.HTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
