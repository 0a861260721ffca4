/*
 * Builds sheet objects from the workbook's raw XML: worksheets, dashboards and storyboards. Window
 * elements resolve to a sheet in three steps. The first non-null class decides the kind, and the
 * first non-null name is the lookup key. Then every matching element is collected from the
 * workbook's worksheet or dashboard sets. A dashboard match becomes a Storyboard as soon as any of
 * its elements is flagged as a storyboard. Two other Create overloads take raw worksheet or
 * dashboard elements directly and pass null for the window data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class SheetFactory : ISheetFactory
    {
        /// <summary>
        /// Only Dashboard, Worksheet and Story windows count as sheets; any other recognized class
        /// gives false, while an unrecognized class throws from ParseWindowClass instead of
        /// returning false.
        /// </summary>
        public bool IsSheet(IEnumerable<WindowLocalType> windowFfsXmlSet)
        {
            Guard.AgainstNullOrEmpty(windowFfsXmlSet, nameof(windowFfsXmlSet));

            var windowClass = ParseWindowClass(windowFfsXmlSet);
            switch (windowClass)
            {
                case WindowClass.Dashboard:
                case WindowClass.Worksheet:
                case WindowClass.Story:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Scans the feature-flagged window variants in order and uses the first one whose class
        /// resolves to non-null, so later variants are ignored once one matches.
        /// </summary>
        private WindowClass ParseWindowClass(IEnumerable<WindowLocalType> windowFfsXmlSet)
        {
            string winClass = null;
            foreach (var xwin in windowFfsXmlSet)
            {
                winClass = xwin.Class.DefaultNonEmptyValue();
                if (winClass != null)
                {
                    break;
                }
            }

            // When no variant yields a class, winClass is still null here and goes to the parser
            // as is; any value without a WindowClass member ends in the exception below.
            var windowClass = winClass.TryParseSeldavexValue<WindowClass>();
            if (!windowClass.HasValue)
            {
                throw new InvalidOperationException($"Window class not recognized. Class: \"{winClass}\"");
            }

            return windowClass.Value;
        }

        public ISheet Create(
            IWorkbookFile workbook,
            IEnumerable<WindowLocalType> windowFfsXmlSet,
            IDataSourceFieldFactory dataSourceFieldFactory,
            IFormattedTextStringRenderer renderer,
            IDashboardZoneFactory zoneFactory)
        {
            Guard.AgainstNullOrEmpty(windowFfsXmlSet, nameof(windowFfsXmlSet));
            Guard.AgainstNull(dataSourceFieldFactory, nameof(dataSourceFieldFactory));
            Guard.AgainstNull(renderer, nameof(renderer));
            Guard.AgainstNull(zoneFactory, nameof(zoneFactory));

            // The name is resolved before the class is parsed, so a set of windows with no name
            // returns null without its class ever being checked.
            string winName = null;
            foreach (var xwin in windowFfsXmlSet)
            {
                winName = xwin.Name.DefaultNonEmptyValue();
                if (winName != null)
                {
                    break;
                }
            }

            if (winName == null)
            {
                return null;
            }

            var windowClass = ParseWindowClass(windowFfsXmlSet);
            switch (windowClass)
            {
                case WindowClass.Worksheet:
                    // Every worksheet collection is searched and all elements with the same name
                    // are kept together, so the resulting sheet wraps every feature-flagged
                    // variant of that worksheet.
                    var xws = workbook.Raw.Worksheets
                        .SelectMany(wss =>
                        {
                            return wss.FindAllByName(winName);
                        });

                    // No worksheet with the window's name means no sheet; null is returned rather
                    // than an exception.
                    if (xws.IsNullOrEmpty())
                    {
                        return null;
                    }

                    return new Worksheet(
                        xws,
                        windowFfsXmlSet,
                        workbook,
                        dataSourceFieldFactory,
                        renderer);

                // Stories are looked up among dashboards, where storyboards are kept.
                case WindowClass.Dashboard:
                case WindowClass.Story:
                    var xds = workbook.Raw.Dashboards
                        .SelectMany(dss =>
                        {
                            return dss.FindAllByName(winName);
                        });

                    if (xds.IsNullOrEmpty())
                    {
                        return null;
                    }

                    // One storyboard flag among the matched elements is enough to build a
                    // Storyboard; otherwise the same elements become a Dashboard that uses the
                    // zone factory.
                    if (xds.Any(xd => xd.IsStoryboard))
                    {
                        return new Storyboard(
                            xds,
                            windowFfsXmlSet,
                            workbook);
                    }

                    return new Dashboard(
                        xds,
                        windowFfsXmlSet,
                        workbook,
                        zoneFactory);

                // Reachable only for classes that parse but are not sheets, the same cases for
                // which IsSheet returns false.
                default:
                    return null;
            }
        }

        public IWorksheet Create(
            IWorkbookFile workbook,
            IEnumerable<WorksheetLocalType> worksheetFfsXmlSet,
            IDataSourceFieldFactory dataSourceFieldFactory,
            IFormattedTextStringRenderer renderer)
        {
            Guard.AgainstNull(workbook, nameof(workbook));
            Guard.AgainstNullOrEmpty(worksheetFfsXmlSet, nameof(worksheetFfsXmlSet));
            Guard.AgainstNull(dataSourceFieldFactory, nameof(dataSourceFieldFactory));
            Guard.AgainstNull(renderer, nameof(renderer));

            // The window argument is null because this overload starts from raw worksheet XML with
            // no window elements.
            return new Worksheet(
                worksheetFfsXmlSet,
                null,
                workbook,
                dataSourceFieldFactory,
                renderer);
        }

        public ISheet Create(
            IWorkbookFile workbook,
            IEnumerable<DashboardLocalType> dashboardFfsXmlSet,
            IDashboardZoneFactory zoneFactory)
        {
            Guard.AgainstNull(workbook, nameof(workbook));
            Guard.AgainstNullOrEmpty(dashboardFfsXmlSet, nameof(dashboardFfsXmlSet));
            Guard.AgainstNull(zoneFactory, nameof(zoneFactory));

            // The same storyboard test as the window-based path applies, so both overloads agree
            // on which dashboard elements become storyboards.
            if (dashboardFfsXmlSet.Any(xd => xd.IsStoryboard))
            {
                return new Storyboard(
                    dashboardFfsXmlSet,
                    null,
                    workbook);
            }

            return new Dashboard(
                dashboardFfsXmlSet,
                null,
                workbook,
                zoneFactory);
        }
    }
}
