using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace EasySite.Web.Models
{
    /// <summary>
    /// A menu entry whose Selected and Visible values are worked out from the current request when
    /// read.
    /// </summary>
    public class MenuItem
    {
        private string _action;
        private bool? _visible;
        private readonly Func<string, string, bool> _selectedFunc;
        private readonly List<string> _roles;
        private readonly List<MenuItem> _children;

        public string Controller { get; set; }

        /// <summary>
        /// Never returns null, so the default selector's emptiness checks and ToLower calls get a
        /// string.
        /// </summary>
        public string Action
        {
            get
            {
                if (_action == null)
                {
                    return string.Empty;
                }

                return _action;
            }
            set { _action = value; }
        }

        public bool Selected
        {
            get
            {
                // Outside a request, such as at startup, nothing is selected.
                if (HttpContext.Current == null)
                {
                    return false;
                }

                var routeData = HttpContext.Current.Request.RequestContext.RouteData;

                // Route values and Controller/Action are both lowercased before comparing, so
                // matching ignores case.
                var controller = routeData.Values["controller"].ToString().ToLower();

                var action = routeData.Values["action"].ToString().ToLower();

                return _selectedFunc.Invoke(controller, action);
            }
        }

        /// <summary>
        /// An explicit set overrides the role check. With no roles, everyone sees the item;
        /// otherwise membership in any one listed role is enough.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (_visible.HasValue)
                {
                    return _visible.Value;
                }

                // With no request there is no user to check, so the item is hidden.
                if (HttpContext.Current == null)
                {
                    return false;
                }

                return Roles.Count == 0 || Roles.Any(role => HttpContext.Current.User.IsInRole(role));
            }
            set
            {
                _visible = value;
            }
        }

        public string DisplayText { get; set; }

        public List<string> Roles
        {
            get { return _roles; }
        }

        public List<MenuItem> Children
        {
            get { return _children; }
        }

        public MenuItem() : this(string.Empty)
        {

        }

        public MenuItem(string controller)
            : this(controller, string.Empty)
        {
        }

        public MenuItem(string controller, string displayText)
            : this(controller, string.Empty, displayText)
        {
        }

        public MenuItem(string controller, string action, string displayText)
            : this(controller, action, displayText, null)
        {
        }

        /// <summary>
        /// create a new MenuItem and initialize Func that tells whether we're in this menu or not
        /// depending on the submitted controller and action.
        /// 
        /// This could be for example controller to "home" and action to "index", where this
        /// "Actionmenu-item" will be "selected" if the current controller is "home" and the action 
        /// is "index".
        /// 
        /// Or, if action is left empty, this "ActionMenu-Item" will be "selected" if the current
        /// controller is the same as the submited controller.
        /// 
        /// the submited {selected} predicate gives the possibilty to add specific rules for this
        /// admin item
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="action"></param>
        /// <param name="displayText"></param>
        /// <param name="selected"></param>
        public MenuItem(string controller, string action, string displayText, Func<string, string, bool> selected)
        {
            Controller = controller;

            Action = action;
            
            DisplayText = displayText;

            // Default selector. With controller and action set, both must match; with only a
            // controller set, any action matches, e.g. "News" matches /News/Index and
            // /News/Detail; with neither set, only home/index matches.
            _selectedFunc = selected ?? ((c, a) =>
            {
                // Reads the Controller and Action properties at call time, so changing them later
                // changes selection.
                if (!string.IsNullOrEmpty(Controller) && !string.IsNullOrEmpty(Action))
                {
                    return c == Controller.ToLower() && a == Action.ToLower();
                }

                if (string.IsNullOrEmpty(Action) && !string.IsNullOrEmpty(Controller))
                {
                    return c == Controller.ToLower();
                }

                return c == "home" && a == "index";
            });

            // Roles and Children always start empty, never null.
            _roles = new List<string>();

            _children = new List<MenuItem>();
        }
    }
}
