# Stand-in for the cheat site that Properties/Resources.resx points at: renders each game's
# page from the data below, by the id and page in the URL, on 127.0.0.1:8765.
from html import escape
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

PER_PAGE = 3
# id: (name, region, serial, [(cheat name, code)])
GAMES = {
    1: ("Alpha Quest", "USA", "CTR-P-AQSE", [("Cheat %d" % n, "D3000000 00000000\n2010%04X 0000000%d" % (n, n)) for n in range(1, 6)]),
    2: ("Beta Racer", "EUR", "CTR-P-BRCP", [("Max Money", "0032A1F0 05F5E0FF")]),
}


class Site(BaseHTTPRequestHandler):
    def do_GET(self):
        query = parse_qs(urlparse(self.path).query)
        try:
            game_id, page = int(query["id"][0]), int(query["page"][0])
            name, region, serial, cheats = GAMES[game_id]
        except (KeyError, ValueError):
            return self.send_error(404)
        texts = ["Game", "3DS", "Codes", "Game ID:", str(game_id), "Serial:", serial]
        details = "<strong>%s</strong><br>%s" % (escape(name), "<br>".join(texts))
        divs = "".join("<div><h4><a>%s</a></h4><div><textarea>%s</textarea></div></div>" % (escape(c), escape(code))
                       for c, code in cheats[(page - 1) * PER_PAGE:page * PER_PAGE])
        body = ('<html><body><div id="navpath"><a>Home</a><a>3DS</a><a>%s (%s)</a></div><div id="main">'
                '<div><table id="ar3ds-gamedisplay"><tbody><tr><td><div></div><div>%s</div></td></tr></tbody></table></div>'
                '%s</div></body></html>') % (escape(name), region, details, divs)
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.end_headers()
        self.wfile.write(body.encode())


ThreadingHTTPServer(("127.0.0.1", 8765), Site).serve_forever()
