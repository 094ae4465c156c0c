#!/usr/bin/env python3
"""Stand-in for the tracker.gg pages that Form1 reads: python3 stubs/tracker.py [PORT]

Serves /valorant/profile/riot/{Username}%23{RiotID}/overview and /agents (query string ignored)
for each profile of profiles.json, with the selectors and line layouts that Form1 reads, and the
agent picture at /agent.png. A profile with an "error" or a "message" gets that error page or that
no-data message as its overview, and one with neither these nor stats an empty page. Binds to
127.0.0.1, port 8765 unless given.
"""
import html
import json
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
with open(os.path.join(HERE, "profiles.json")) as data:
    PROFILES = {(p["Username"], p["RiotID"]): p for p in json.load(data)}
GIANT = ["Damage/Round", "K/D Ratio", "Headshot%", "Win %"]
MAIN = ["Wins", "KAST", "DD/Round", "Kills", "Deaths", "Assists", "ACS", "KAD Ratio", "Kills/Round", "Clutches", "Flawless"]
TOOLTIP = '<span class="trn-tooltip-wrapper"><span class="trn-tooltip-wrapper__content"><span title="{0} GMT+0000">{0}</span></span></span>'


def lines(*texts):
    """One block per text, so that the element's text has them on lines of their own."""
    return "".join("<div>%s</div>" % html.escape(str(text)) for text in texts)


def labelled(labels, values):
    return lines(*[text for pair in zip(labels, values) for text in pair])


def overview(p):
    if "error" in p:
        return '<div class="content content--error"><span class="lead">%s</span></div>' % html.escape(p["error"])
    if "message" in p:
        return '<div class="status-indicator--message"><div class="message">%s</div></div>' % html.escape(p["message"])
    if "wins" not in p:
        return ""
    # Each score is marked as the winning or the losing side's; a draw marks the left one as won.
    won = ["loser", "winner"]
    matches = "".join(
        '<div class="timeline-match"><span class="timeline-match__timestamp">%s</span> '
        '<span class="timeline-match__score--%s">%d</span> : <span class="timeline-match__score--%s">%d</span></div>'
        % (TOOLTIP.format(html.escape(date)), won[left >= right], left, won[left < right], right) for date, left, right in p["timeline"])
    return (
        '<div class="trn-profile-highlighted-content__stats">%s</div>' % lines(p["wins"], p["loses"])
        + '<div class="title-stats"><span class="playtime">%s Play Time</span> <span class="matches">%s Matches</span></div>'
        % (p["playtime"], p["matches"])
        + '<div class="giant-stats">%s</div>' % labelled(GIANT, p["giant"])
        + '<div class="main">%s</div>' % labelled(MAIN, [p["wins"]] + p["main"])
        + '<div class="accuracy__content">%s</div>'
        % "".join(lines(part, percent, "%s Hits" % hits) for part, (percent, hits) in zip(["Head", "Body", "Legs"], p["accuracy"]))
        + matches)


def agents(p):
    return (
        '<div class="ph-details__subtitle"><span><span>%s Profile Views</span></span></div>' % p["views"]
        + '<div class="st-content__item"><div class="image"><img src="http://127.0.0.1:%d/agent.png"></div>' % PORT
        + '<div class="value">%s</div><div class="label">%s</div></div>' % (html.escape(p["agent"]), html.escape(p["role"])))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        path = self.path.split("?")[0]
        if path == "/agent.png":
            return self.send(open(os.path.join(HERE, "agent.png"), "rb").read(), "image/png")
        found = re.fullmatch(r"/valorant/profile/riot/(.+)%23(.+)/(overview|agents)", path)
        profile = found and PROFILES.get(found.group(1, 2))
        if not profile:
            return self.send(b"Not found", "text/plain", 404)
        body = (overview if found.group(3) == "overview" else agents)(profile)
        self.send(('<!DOCTYPE html><html><head><meta charset="utf-8"></head><body>%s</body></html>' % body).encode(), "text/html")

    def send(self, body, kind, status=200):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
