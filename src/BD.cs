/*
 * Holds display messages keyed by string. The constructor fills the table from fixed ZD.B pairs
 * and passes each value through XC.C. It then adds alias keys that copy or join entries already
 * loaded, so the aliases can only run after the load. Lookups of an unknown key return the key
 * itself. SetMessage applies one Replace to every value it stores, both for aliases and for
 * overrides that come through SetMessages.
 */
using System;
using System.Collections.Generic;

namespace A {
    public class BD {
        private Dictionary<string, string> _messages;

        public BD() {
            _messages = new Dictionary<string, string>();
            LoadDefaultMessages();
        }

        private void LoadDefaultMessages() {
            // Add throws ArgumentException on a repeated key, so each key in this list must differ
            // from the others.
            _messages.Add(ZD.B(11937), ZD.B(11966));
            _messages.Add(ZD.B(2850), ZD.B(12144));
            _messages.Add(ZD.B(2879), ZD.B(12362));
            _messages.Add(ZD.B(12748), ZD.B(12773));
            _messages.Add(ZD.B(2732), ZD.B(13031));
            _messages.Add(ZD.B(11505), ZD.B(13465));
            _messages.Add(ZD.B(13979), ZD.B(13994));
            _messages.Add(ZD.B(2759), ZD.B(14212));
            _messages.Add(ZD.B(11796), ZD.B(14301));
            _messages.Add(ZD.B(2957), ZD.B(14390));
            _messages.Add(ZD.B(14520), ZD.B(14553));
            _messages.Add(ZD.B(14642), ZD.B(14649));
            _messages.Add(ZD.B(14698), ZD.B(14703));
            _messages.Add(ZD.B(14752), ZD.B(14775));
            _messages.Add(ZD.B(14953), ZD.B(14982));
            _messages.Add(ZD.B(15071), ZD.B(15094));
            _messages.Add(ZD.B(15656), ZD.B(15679));
            _messages.Add(ZD.B(16025), ZD.B(16046));
            _messages.Add(ZD.B(16224), ZD.B(16245));
            _messages.Add(ZD.B(16463), ZD.B(16486));
            _messages.Add(ZD.B(16664), ZD.B(16689));
            _messages.Add(ZD.B(16867), ZD.B(16892));
            _messages.Add(ZD.B(11565), ZD.B(17022));
            _messages.Add(ZD.B(17240), ZD.B(17271));
            _messages.Add(ZD.B(17320), ZD.B(17345));
            _messages.Add(ZD.B(17394), ZD.B(17427));
            _messages.Add(ZD.B(17476), ZD.B(17501));
            _messages.Add(ZD.B(17550), ZD.B(17579));
            _messages.Add(ZD.B(17628), ZD.B(17651));
            // The converted values go into a fresh dictionary that is then swapped in, so the
            // table being enumerated is never written during the loop.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kvp in _messages) {
                // Values stored here skip the Replace in SetMessage. Only aliases and later
                // overrides get it.
                dictionary[kvp.Key] = XC.C(kvp.Value, ZD.B(17700));
            }
            _messages = dictionary;

            // Runs after the conversion above, so the aliases copy the already converted text.
            ApplyAliases();
        }

        public void ApplyAliases() {
            SetMessage(ZD.B(17749), GetMessage(ZD.B(16025)));
            SetMessage(ZD.B(17770), GetMessage(ZD.B(11565)));
            SetMessage(ZD.B(11442), GetMessage(ZD.B(15071)));
            SetMessage(ZD.B(11463), GetMessage(ZD.B(15656)));
            // Reads the alias set by the first call in this method, so this line must stay after
            // it.
            SetMessage(ZD.B(11484), GetMessage(ZD.B(17749)));
            SetMessage(ZD.B(17795), GetMessage(ZD.B(15071)));
            SetMessage(ZD.B(17820), GetMessage(ZD.B(15071)));
            SetMessage(ZD.B(17841), GetMessage(ZD.B(15071)));
            SetMessage(ZD.B(11536), GetMessage(ZD.B(15656)));
            SetMessage(ZD.B(17868), GetMessage("") + GetMessage(ZD.B(14953)));
            SetMessage(ZD.B(11590), GetMessage(ZD.B(16867)) + GetMessage(ZD.B(14953)));
            SetMessage(ZD.B(11615), GetMessage(ZD.B(16664)) + GetMessage(ZD.B(14752)));
            SetMessage(ZD.B(11640), GetMessage(ZD.B(17749)));
            SetMessage(ZD.B(11665), GetMessage(ZD.B(16463)) + GetMessage(ZD.B(14752)));
            SetMessage(ZD.B(11690), GetMessage(ZD.B(16664)) + GetMessage(ZD.B(14752)));
            // Stores a literal from ZD.B instead of copying another entry.
            SetMessage(ZD.B(11715), ZD.B(17893));
            SetMessage(ZD.B(11742), GetMessage(ZD.B(16224)) + GetMessage(ZD.B(14752)));
            SetMessage(ZD.B(11771), GetMessage(ZD.B(16867)) + GetMessage(ZD.B(14953)));
        }

        public string GetMessage(string key) {
            string retval = "";

            // When the key is not found, the key text itself comes back. For example,
            // GetMessage("abc") with no such entry returns "abc". A null key makes TryGetValue
            // throw ArgumentNullException.
            if (!(_messages.TryGetValue(key, out retval))) {
                retval = key;
            }
            return retval;
        }

        private void SetMessage(string key, string value) {
            // Every value set through here gets this Replace. A null value throws
            // NullReferenceException at this point.
            value = value.Replace(ZD.B(17896), ZD.B(357));

            // Overwrites an existing key instead of calling Add, so running ApplyAliases again or
            // overriding a default does not throw.
            if (_messages.ContainsKey(key)) {
                _messages[key] = value;
                return;
            }
            _messages.Add(key, value);
        }

        public void SetMessages(Dictionary<string, object> messages) {
            foreach (KeyValuePair<string, object> kvp in messages) {
                // Each value is turned into text with ToString. A null value throws, and the
                // entries handled before it stay applied.
                SetMessage(kvp.Key, kvp.Value.ToString());
            }
        }
    }
}
