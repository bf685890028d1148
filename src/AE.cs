namespace A {
    using System;
    using System.Net;
    using System.Security.Cryptography;

    /// <summary>
    /// Int constants by id, grouped by the code that reads them.
    /// </summary>
    internal static class AE {
        internal static int C(int id) {
            switch (id) {
                // ServerMutex: no connection counts nothing, servers are tried from the first, a
                // failed status retries, one server reconnects three times, a list once a server.
                case 4484: case 4488: case 4492: case 4496: case 4520: case 4540:
                case 4548: case 4564:
                    return 0;
                case 4524: case 4528: case 4532: case 4536: case 4544: case 4568:
                    return 1;
                case 4552:
                    return 3;
                case 4500: case 4512:
                    return (int)V.Failed;
                case 4516:
                    return (int)V.Connected;
                case 4504:
                    return (int)TC.Tcp;
                case 4508:
                    return (int)TC.Http;

                // IncompatibleClass: loops start at 0 and step 1; CheckIncompatible(int) is
                // false until an id matches, CheckIncompatible(other) true until one does not;
                // Describe builds five parts.
                case 4572: case 4576: case 4592: case 4596: case 4608: case 4628: case 4636:
                    return 0;
                case 4580: case 4584: case 4588: case 4600: case 4612: case 4632:
                    return 1;
                case 4616:
                    return 2;
                case 4620:
                    return 3;
                case 4624:
                    return 4;
                case 4604:
                    return 5;

                // StringCipher: key and IV sizes are in bits.
                case 4640: case 4644: case 4652: case 4656:
                    return 8;
                case 4648:
                    return (int)CryptoStreamMode.Write;
                case 4660:
                    return (int)CryptoStreamMode.Read;

                // YC: the statuses it compares, the codes its errors carry, and its retries.
                case 4700:
                    return 0;
                case 4732:
                    return (int)HttpRequestHeader.AcceptLanguage;
                case 4740: case 4748: case 4840: case 4880: case 4892:
                    return (int)WebExceptionStatus.UnknownError;
                case 4752: case 4844:
                    return (int)AB.None;
                case 4736:
                    return (int)AB.InvalidUrl;
                case 4744:
                    return (int)AB.RequestNotCreated;
                case 4756: case 4764: case 4800:
                    return (int)WebExceptionStatus.ConnectFailure;
                case 4760: case 4856:
                    return (int)WebExceptionStatus.NameResolutionFailure;
                case 4768:
                    return (int)WebExceptionStatus.ProtocolError;
                case 4772: case 4796:
                    return (int)WebExceptionStatus.Timeout;
                case 4776: case 4808:
                    return (int)AB.ConnectFailed;
                case 4780: case 4860:
                    return (int)AB.NameNotResolved;
                case 4784:
                    return (int)AB.ProtocolError;
                case 4788: case 4816:
                    return (int)AB.TimedOut;
                case 4792: case 4872:
                    return (int)AB.WebFailure;
                case 4804:
                    return (int)AB.ReceiveFailed;
                case 4812: case 4868:
                    return (int)AB.PipelineFailed;
                case 4820:
                    return (int)AB.ConnectionClosed;
                case 4824:
                    return YC.MAXIMUM_TRIES_ALLOWED;
                case 4828:
                    return 1000;
                case 4832:
                    return 1;
                case 4836:
                    return (int)AB.PostFailed;
                case 4864:
                    return (int)AB.SendFailed;
                case 4876:
                    return (int)AB.RequestFailed;
                case 4884:
                    return (int)AB.ResponseFailed;
                case 4888:
                    return (int)AB.ResponseError;

                // ZC: exit codes, 0 only for the normal end; the code of an error that is not a P.
                case 4980:
                    return 0;
                case 4896:
                    return 1;
                case 4948:
                    return 2;
                case 4952:
                    return 3;
                case 4984:
                    return 4;
                case 5000:
                    return 5;
                case 5100:
                    return 6;
                case 4996: case 5060:
                    return -1;

                // HandleError's ranges: the program's own codes 1-13, then YC's (AB) from 14.
                case 5008:
                    return 1;
                case 5012:
                    return 4;
                case 5016:
                    return 10;
                case 5004:
                    return 13;
                case 5020:
                    return (int)AB.InvalidUrl;
                case 5024:
                    return (int)AB.NameNotResolved;
                case 5028:
                    return 31;
            }
            throw new ArgumentOutOfRangeException(nameof(id));
        }
    }
}
