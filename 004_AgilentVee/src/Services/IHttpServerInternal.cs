/*
 * Internal hooks that raise HTTP server events for start, stop, errors and web and view requests;
 * only the two processing-request events carry arguments.
 */
using Agilent.Vee.ObjectModel; using System;

namespace Agilent.Vee.Services
{
    public interface IHttpServerInternal
    {
        void RaiseStartedEvent();
        void RaiseStoppedEvent();
        void RaiseErrorOccurredEvent();
        void RaiseProcessingWebRequestEvent(HttpProcessingWebRequestEventArgs ea);
        void RaiseProcessingViewRequestEvent(HttpProcessingViewRequestEventArgs ea);
        void RaiseProcessedViewRequestEvent();
    }
}
