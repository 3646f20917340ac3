#!/usr/bin/env python3
"""Local SMTP sink for the forum's mail (Python's standard library): each message the site sends
is kept, decoded, as a text file (To, Subject, then the body) in the folder given.
Usage: mailsink.py PORT FOLDER"""
import asyncore, email, email.policy, os, smtpd, sys, warnings

warnings.simplefilter("ignore", DeprecationWarning)


class Sink(smtpd.SMTPServer):
    def process_message(self, peer, mailfrom, rcpttos, data, **kwargs):
        msg = email.message_from_bytes(data, policy=email.policy.default)
        name = os.path.join(folder, "%04d.txt" % (len(os.listdir(folder)) + 1))
        with open(name, "w", encoding="utf-8") as f:
            f.write("To: %s\nSubject: %s\n\n%s" % (", ".join(rcpttos), msg["Subject"], msg.get_body().get_content()))


port, folder = int(sys.argv[1]), sys.argv[2]
Sink(("127.0.0.1", port), None, decode_data=False)
asyncore.loop()
