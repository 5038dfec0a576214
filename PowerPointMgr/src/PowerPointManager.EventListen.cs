/*
 * Hooks this manager into nineteen PowerPoint application events in two passes: first one typed
 * delegate per event is built from a handler method of this class and stored in its field, then
 * every stored delegate is subscribed to the ppApp application object. Whatever later detaches the
 * handlers has to go through those same fields.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointMgr
{
    public partial class PowerPointManager
    {
        /// <summary>
        /// Attaches the handlers of this class to PowerPoint's application events. The delegates are
        /// kept in fields so that stopPPTEventListen detaches the same instances.
        /// </summary>
        private void startPPTEventListen()
        {
            // Every delegate is created before any is subscribed, so all nineteen fields are set
            // even if a subscription below throws. In that case the events subscribed before the
            // failing line stay attached and the later ones do not.
            _ColorSchemeChangedEventHandler = new EApplication_ColorSchemeChangedEventHandler(ColorSchemeChanged);
            _NewPresentationEventHandler = new EApplication_NewPresentationEventHandler(NewPresentation);
            _PresentationBeforeSaveEventHandler = new EApplication_PresentationBeforeSaveEventHandler(PresentationBeforeSave);
            _PresentationCloseEventHandler = new EApplication_PresentationCloseEventHandler(PresentationClose);
            _PresentationNewSlideEventHandler = new EApplication_PresentationNewSlideEventHandler(PresentationNewSlide);
            _PresentationOpenEventHandler = new EApplication_PresentationOpenEventHandler(PresentationOpen);
            _PresentationPrintEventHandler = new EApplication_PresentationPrintEventHandler(PresentationPrint);
            _PresentationSaveEventHandler = new EApplication_PresentationSaveEventHandler(PresentationSave);
            // The handlers are instance methods, so each delegate keeps this manager reachable
            // from PowerPoint's event source for as long as it stays subscribed.
            _SlideSelectionChangedEventHandler = new EApplication_SlideSelectionChangedEventHandler(SlideSelectionChanged);
            _SlideShowBeginEventHandler = new EApplication_SlideShowBeginEventHandler(SlideShowBegin);
            _SlideShowEndEventHandler = new EApplication_SlideShowEndEventHandler(SlideShowEnd);
            _SlideShowNextBuildEventHandler = new EApplication_SlideShowNextBuildEventHandler(SlideShowNextBuild);
            _SlideShowNextClickEventHandler = new EApplication_SlideShowNextClickEventHandler(SlideShowNextClick);
            _SlideShowNextSlideEventHandler = new EApplication_SlideShowNextSlideEventHandler(SlideShowNextSlide);
            _WindowActivateEventHandler = new EApplication_WindowActivateEventHandler(WindowActivate);
            _WindowBeforeDoubleClickEventHandler = new EApplication_WindowBeforeDoubleClickEventHandler(WindowBeforeDoubleClick);
            _WindowBeforeRightClickEventHandler = new EApplication_WindowBeforeRightClickEventHandler(WindowBeforeRightClick);
            _WindowDeactivateEventHandler = new EApplication_WindowDeactivateEventHandler(WindowDeactivate);
            _WindowSelectionChangeEventHandler = new EApplication_WindowSelectionChangeEventHandler(WindowSelectionChange);

            // Each += hands PowerPoint the delegate held in the field, not a new one. A second
            // call of this method builds fresh delegates, overwrites the fields and adds the
            // handlers again, so each event would reach its handler twice while only the newest
            // delegates stay reachable through the fields.
            ppApp.ColorSchemeChanged += _ColorSchemeChangedEventHandler;
            ppApp.NewPresentation += _NewPresentationEventHandler;
            ppApp.PresentationBeforeSave += _PresentationBeforeSaveEventHandler;
            ppApp.PresentationClose += _PresentationCloseEventHandler;
            ppApp.PresentationNewSlide += _PresentationNewSlideEventHandler;
            ppApp.PresentationOpen += _PresentationOpenEventHandler;
            ppApp.PresentationPrint += _PresentationPrintEventHandler;
            ppApp.PresentationSave += _PresentationSaveEventHandler;
            ppApp.SlideSelectionChanged += _SlideSelectionChangedEventHandler;
            ppApp.SlideShowBegin += _SlideShowBeginEventHandler;
            ppApp.SlideShowEnd += _SlideShowEndEventHandler;
            ppApp.SlideShowNextBuild += _SlideShowNextBuildEventHandler;
            ppApp.SlideShowNextClick += _SlideShowNextClickEventHandler;
            ppApp.SlideShowNextSlide += _SlideShowNextSlideEventHandler;
            ppApp.WindowActivate += _WindowActivateEventHandler;
            ppApp.WindowBeforeDoubleClick += _WindowBeforeDoubleClickEventHandler;
            ppApp.WindowBeforeRightClick += _WindowBeforeRightClickEventHandler;
            ppApp.WindowDeactivate += _WindowDeactivateEventHandler;
            ppApp.WindowSelectionChange += _WindowSelectionChangeEventHandler;
        }
    }
}
