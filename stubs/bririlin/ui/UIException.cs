// Stand-in for the maker's framework (bririlin): the UI error with a status code.
using System;

namespace bririlin.unity.ui {
    public class UIException : Exception {
        internal const int ILLEGAL_DATA = 1;

        private readonly int status_;

        public UIException(int status, string message) : base(message) {
            status_ = status;
        }

        public int GetStatus() {
            return status_;
        }
    }
}
