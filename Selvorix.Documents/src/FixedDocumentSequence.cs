/*
 * Holds the fixed documents and print ticket of one sequence part, created with its owning
 * document and URI; both values stay null until code in this assembly assigns them, while any
 * caller can read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace Selvorix.Documents
{
    public class FixedDocumentSequence : XpsPart
    {

		/// <summary>
		/// Only this assembly can construct one; owner and uri go unchanged to the base part.
		/// </summary>
		internal FixedDocumentSequence(XpsDocument owner, Uri uri) : base(owner, uri)
		{
		}

        public IEnumerable<FixedDocument> FixedDocuments
        {
            get { return _fixedDocuments; }
            internal set { _fixedDocuments = value; }
        }

        public PrintTicket PrintTicket
        {
            get { return _printTicket; }
            internal set { _printTicket = value; }
        }

		IEnumerable<FixedDocument> _fixedDocuments;

		PrintTicket _printTicket;
	}
}
