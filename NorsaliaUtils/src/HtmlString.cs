/*
 * Static helpers that edit HTML fragments as plain text, using string searches and regular
 * expressions rather than a parser. Each method takes a fragment and returns a new string, and the
 * class holds no state.
 */
using System;
using System.Text.RegularExpressions;

namespace Norsalia.Utils {
    public class HtmlString {
        /// <summary>
        /// Takes the content after the first opening tag's '&gt;'. Example: "&lt;p
        /// class=x&gt;hi&lt;/p&gt;" with Tag "p" finds '&gt;' at 10, begins at 11, ends at
        /// "&lt;/p&gt;" at 13, and returns "hi".
        /// </summary>
        public static string GetInnerHtml(string HtmlFragment, string Tag) {
            // The search is for the text "<" plus Tag, so a Tag of "b" also stops at "<body".
            int beginPos = HtmlFragment.IndexOf("<" + Tag);
            if (beginPos < 0) {
                return "";
            }

            beginPos = HtmlFragment.IndexOf(">", beginPos);
            if (beginPos <= 0) {
                return "";
            } else {
                beginPos++;
            }
            // The closing tag is searched from the start of the fragment. When it is missing or
            // not past the opening tag, all text after the opening tag is returned.
            int endPos = HtmlFragment.IndexOf("</" + Tag + ">");
            if (endPos > beginPos) {
                HtmlFragment = HtmlFragment.Substring(beginPos, endPos - beginPos);

                return HtmlFragment;
            } else {
                HtmlFragment = HtmlFragment.Substring(beginPos);

                return HtmlFragment;
            }
        }

        public static string SetAttribute(string HtmlFragment, string Key, string Value) {
            return SetAttribute(HtmlFragment, Key, Value, "", "", BoundCharacter.DoubleQuotation);
        }

        public static string SetAttribute(string HtmlFragment, string Key, string Value, string Tag, string MatchPattern) {
            return SetAttribute(HtmlFragment, Key, Value, Tag, MatchPattern, BoundCharacter.DoubleQuotation);
        }

        /// <summary>
        /// Returns "" for an empty fragment, and returns the fragment unchanged when it has no
        /// '&gt;'. Any BoundCharacter other than the two quote kinds leaves the value bare.
        /// </summary>
        public static string SetAttribute(string HtmlFragment, string Key, string Value, string Tag, string MatchPattern, BoundCharacter boundCharacter) {
            if (StringHelper.IsEmptyString(HtmlFragment)) {
                return "";
            }

            int pos = HtmlFragment.IndexOf(">");
            if (pos != -1) {
                switch (boundCharacter) {
                    case BoundCharacter.DoubleQuotation:
                        Value = "\"" + Value + "\"";
                        break;
                    case BoundCharacter.SingleQuotation:
                        Value = "'" + Value + "'";
                        break;
                }
                string result = " " + Key + "=" + Value;

                // Without both a Tag and a MatchPattern, the attribute goes before the first '>'.
                // For example, "<img src=a>" with alt and x gives "<img src=a alt="x">".
                if ((Tag == "") || (MatchPattern == "")) {
                    HtmlFragment = HtmlFragment.Insert(pos, result);

                    return HtmlFragment;
                }

                Regex regex1 = new Regex("<" + Tag + ".*>", RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Multiline);

                // A fragment with no opening tag for Tag yields "", not the input.
                if (!regex1.Match(HtmlFragment).Success) {
                    return "";
                }

                Regex regex2 = new Regex(MatchPattern, RegexOptions.IgnoreCase);

                Match m = regex2.Match(HtmlFragment);
                if (m.Success) {
                    // The first MatchPattern match is replaced by the new attribute text. If there
                    // is no match, the attribute is inserted at the end of the Tag's opening tag.
                    HtmlFragment = StringHelper.Replace(HtmlFragment, m.Index, m.Length, result);

                    return HtmlFragment;
                } else {
                    HtmlFragment = HtmlFragment.Insert(HtmlFragment.IndexOf(">", regex1.Match(HtmlFragment).Index), result);
                }
            }

            return HtmlFragment;
        }

        public static string SetLinkTarget(string Anchor, string Target) {
            // Without "<a " followed later by '>', the result is "". The new target is always
            // single-quoted, and only an existing value made of word characters is recognized.
            Regex regex1 = new Regex("<a .*>", RegexOptions.Singleline);
            if (!regex1.Match(Anchor).Success) {
                return "";
            }

            // An existing target, quoted or bare, is replaced. Otherwise the target goes before
            // the first '>', the end of the opening tag.
            string pattern2 = @"target\s*=\s*['""]\w+['""]|target\s*=\s*\w+";
            Regex regex2 = new Regex(pattern2, RegexOptions.IgnoreCase);
            Match m = regex2.Match(Anchor);
            Target = " target='" + Target + "'";
            if (m.Success) {
                Anchor = StringHelper.Replace(Anchor, m.Index, m.Length, Target);
                return Anchor;
            } else {
                Anchor = Anchor.Insert(Anchor.IndexOf(">"), Target);
                return Anchor;
            }
        }
    }

}
