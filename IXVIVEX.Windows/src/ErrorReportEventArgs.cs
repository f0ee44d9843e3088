/*
 * Carries an error report's exception, e-mail address, cause text and attached file paths as event
 * data, set through the constructor or the settable properties.
 */
using System;
using System.Collections.Generic;

namespace IXVIVEX.Windows
{
    public class ErrorReportEventArgs : EventArgs
    {
        private List<string> _attachedFiles;

        public Exception ErrorException { get; set; }

        public string EmailAddress { get; set; }

        public string Cause { get; set; }

        public List<string> AttachedFiles
        {
            get
            {
                // The first read creates an empty list while the field is null, so readers never
                // get null; assigning null, including through the constructor, brings that back.
                if (_attachedFiles == null)
                {
                    _attachedFiles = new List<string>();
                }
                return _attachedFiles;
            }
            set
            {
                _attachedFiles = value;
            }
        }

        public ErrorReportEventArgs(Exception ErrorException, string EmailAddress, string Cause, List<string> AttachedFiles)
        {
            this.ErrorException = ErrorException;
            this.EmailAddress = EmailAddress;
            this.Cause = Cause;
            this.AttachedFiles = AttachedFiles;
        }
    }
}
