namespace FieldForce.Controls
{
    using FieldForce.Converters;
    using FieldForce.Core;
    using FieldForce.MessageProcessors;
    using FieldForce.Model;
    using FieldForce.Model.Header;
    using FieldForce.ViewModels;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using System.Xml.Linq;

    /// <summary>
    /// Used to display an image that can be marked and tagged upon using a <see cref="MessageProcessor"/> for editing
    /// the tag.
    /// </summary>
    [Expose(typeof(Control))]
    public class Annotation : Control
    {
        /// <summary>
        /// The image data.
        /// </summary>
        private byte[] _imageData;

        /// <summary>
        /// The image path.
        /// </summary>
        private string _imagePath;

        /// <summary>
        /// The label.
        /// </summary>
        private string _label;

        /// <summary>
        /// The height.
        /// </summary>
        private int _displayHeight;

        /// <summary>
        /// The underlying local image.
        /// </summary>
        private string _localImage;

        /// <summary>
        /// The underlying remote image.
        /// </summary>
        private string _remoteImage;

        /// <summary>
        /// The scale width.
        /// </summary>
        private double _scaleWidth;

        /// <summary>
        /// Whether more marks can be added.
        /// </summary>
        private bool _canAdd;

        /// <summary>
        /// The defects; none until the list is bound, so that a job with no list yet still gets
        /// its empty list from the binding.
        /// </summary>
        private ObservableCollection<Defect> _defects = new ObservableCollection<Defect>();

        /// <summary>
        /// The filtered defects.
        /// </summary>
        private Defect[] _filteredDefects;

        /// <summary>
        /// Initializes a new instance of the <see cref="Annotation"/> class.
        /// </summary>
        /// <param name="manager">The manager to assign.</param>
        public Annotation(
            Manager manager
        ) : base(
            manager
        )
        {
            // Wire up a command to handle the picture marked event
            OnTappedCommand = new DebounceRelayCommand<Point>(OnTappedAsync);

            // Wire up a command to handle the zoom event
            ZoomCommand = new DebounceRelayCommand(ZoomAsync);

            // Wire up a command to handle the edit event
            OpenItemCommand = new DebounceRelayCommand<Annotation.Defect>(OpenItemAsync);

            // Wire up a command to handle the delete event
            DeleteItemCommand = new DebounceRelayCommand<Annotation.Defect>(DeleteItemAsync);
        }

        /// <summary>
        /// Initialises the annotation.
        /// </summary>
        protected override void Initialise()
        {
            // Instance the item template
            ItemTemplate = Definition.Element(FieldForce.Core.Namespace.XF + "ItemTemplate");

            // Assign the data source
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));

            // Create the label binding
            CreateLocalisationBinding(
                () => Label,
                Definition.AttributeValue(
                    "LocalisationId",
                    Definition.AttributeValue("DataSource")
                ),
                Definition.AttributeValue("Label")
            );

            // Assign the location
            Location = Definition.AttributeValue("Location", "Annotations");

            // Assign the image location
            ImageLocation = Definition.AttributeValue("ImageLocation");

            // Assign the index type
            IndexType = Definition.AttributeValue("IndexType", IndexType.Identity);

            // Assign the scale width
            ScaleWidth = Definition.AttributeValue("ScaleWidth", 800d);

            // Assign whether to use an iteration imdb
            UseIterationImdb = Definition.AttributeValue("UseIterationImdb", Manager.FetchConfigurationValue("UseIterationImdb", true));

            // Bind the local & remote image
            CreateBinding(() => LocalImage, DataSource + ".LocalImage");
            // RemoteImage is bound before it is tested below, so the test sees the value taken
            // from the data source first.
            CreateBinding(() => RemoteImage, DataSource + ".RemoteImage");

            // If remote image isn't found in PFL, check XF
            if (RemoteImage.IsNullOrEmpty())
            {
                // The bound remote image takes precedence, and the definition attribute is only a
                // fallback when the binding produced null or empty.
                RemoteImage = Definition.AttributeValue("RemoteImage");
            }

            // If we have a local image...
            if (!LocalImage.IsNullOrEmpty())
            {
                // ...attempt to load an image from the imdb
                ImageData = Manager.LoadMessageData(MessageProcessor.MessageProcessorViewModel.Message, LocalImage);
            }
            // ...otherwise check for a defined image
            else if (!ImageLocation.IsNullOrEmpty())
            {
                // Assign the package path
                ImagePath = MessageProcessor.ConfigurationPackage + ":" + ImageLocation;
            }

            // Assign the image zone
            ImageZone = Definition.AttributeValue("ImageZone");

            // If we have an image zone...
            if (!ImageZone.IsNullOrEmpty())
            {
                // ...assign the zones
                Zones = Manager.LoadConfigurationXElement(
                    MessageProcessor.ConfigurationPackage,
                    ImageZone
                )?.Elements().Select(z => new Zone(z)).ToArray() ?? new Zone[] { };
            }
            // ...otherwise assign none
            else
            {
                // An empty array rather than null keeps FetchZone's loop valid. With no zones
                // every tap returns null, so no defect can be added.
                Zones = new Zone[] { };
            }

            // Instance the layout
            var layout = new LayoutDefinition(
                Definition.Element(FieldForce.Core.Namespace.XF + "Headers"),
                false,
                20
            );

            // Shunt the headers along by 1 to account for the new '#' column
            foreach (var header in layout.Headers)
            {
                // The layout's own headers are shifted one column to the right so the prepended 50
                // pixel '#' column occupies column 0. Without this shift the first configured
                // header would overlap the number column.
                header.Column += 1;
            }

            // Insert the new column
            layout.Columns = layout.Columns.Prepend(
                new HeaderColumnDefinition
                {
                    Width = 50,
                    Unit = FieldForce.Model.Header.Unit.Pixel
                }
            ).ToArray();

            // Insert the '#' column header
            layout.Headers = layout.Headers.Prepend(
                new HeaderLabelDefinition
                {
                    RowSpan = layout.Rows.Length,
                    HorizontalAlignment = FieldForce.Model.HorizontalAlignment.Centre,
                    VerticalAlignment = FieldForce.Model.VerticalAlignment.Centre,
                    // The label's text is merged with the defect's values, which take
                    // {field} placeholders.
                    Label = "{Number}",
                    IsBold = true
                }
            ).ToArray();

            // Assign the layout
            LayoutDefinition = layout;

            // Assign the display height
            DisplayHeight = Definition.AttributeValue("DisplayHeight", 640);

            // Bind the list items
            CreateBinding(() => ListItems, DataSource + ".ListItems");

            // Bind whether we can add
            CreateBinding(
                () => CanAdd,
                DataSource + ".CanAdd",
                new BoolConverter { DefaultValue = true }
            );

            // Instance the number
            var number = 1;

            // For each defect...
            foreach (var defect in Defects)
            {
                // ...assign the number
                defect.Number = number;

                // Increment number
                number++;
            }
        }

        /// <summary>
        /// When overridden in a derived class, releases the resources used by this object.
        /// </summary>
        public override void Dispose()
        {
            // Dispose of the base class
            base.Dispose();

            // Clear items
            Defects = null;

            // Clear image data
            ImageData = null;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the image data.
        /// </summary>
        public byte[] ImageData
        {
            // Setting this to null in Dispose releases the loaded image bytes along with the
            // control.
            get => _imageData;
            set => SetProperty(ref _imageData, value, "ImageData");
        }

        /// <summary>
        /// Gets or sets the image path.
        /// </summary>
        public string ImagePath
        {
            // This is only assigned when no LocalImage is present, in the form "package:location".
            get => _imagePath;
            set => SetProperty(ref _imagePath, value, "ImagePath");
        }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        public string DataSource { get; set; }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        public string Label
        {
            // This is filled by the localisation binding in Initialise, which falls back to the
            // DataSource attribute when no LocalisationId is given.
            get => _label;
            set => SetProperty(ref _label, value, "Label");
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the image location.
        /// </summary>
        public string ImageLocation { get; set; }

        /// <summary>
        /// Gets or sets the image zone.
        /// </summary>
        public string ImageZone { get; set; }

        /// <summary>
        /// Gets or sets the display height.
        /// </summary>
        public int DisplayHeight
        {
            // The value defaults to 640 when the definition omits DisplayHeight.
            get => _displayHeight;
            set => SetProperty(ref _displayHeight, value, "DisplayHeight");
        }

        /// <summary>
        /// Gets or sets the image id.
        /// </summary>
        public string LocalImage
        {
            // When this is bound and non-empty, the image bytes come from message data, and
            // ImageLocation is ignored.
            get => _localImage;
            set => SetProperty(ref _localImage, value, "LocalImage");
        }

        /// <summary>
        /// Gets or sets the image id.
        /// </summary>
        public string RemoteImage
        {
            // This is resolved from the data source first and the definition second.
            get => _remoteImage;
            set => SetProperty(ref _remoteImage, value, "RemoteImage");
        }

        /// <summary>
        /// Gets or sets the scale width.
        /// </summary>
        public double ScaleWidth
        {
            // The value defaults to 800 when the definition omits ScaleWidth.
            get => _scaleWidth;
            set => SetProperty(ref _scaleWidth, value, "ScaleWidth");
        }

        /// <summary>
        /// Gets or sets whether to use an iteration imdb when editing.
        /// </summary>
        public bool UseIterationImdb { get; set; }

        /// <summary>
        /// Gets or sets the layout definition.
        /// </summary>
        public LayoutDefinition LayoutDefinition { get; set; }

        /// <summary>
        /// Gets or sets the item template xml.
        /// </summary>
        private XElement ItemTemplate { get; set; }

        /// <summary>
        /// Gets or sets whether more marks can be added.
        /// </summary>
        public bool CanAdd
        {
            // This is bound through a BoolConverter that defaults to true, so adding is allowed
            // unless the data says otherwise. OnTappedAsync checks it before doing any work.
            get => _canAdd;
            set => SetProperty(ref _canAdd, value, "CanAdd");
        }

        /// <summary>
        /// Gets or sets the annotation's items.
        /// </summary>
        public string ListItems
        {
            // The getter rebuilds the comma-joined id list from Defects on each read, so the
            // setter's equality check compares against the live collection rather than a cached
            // string. For defects "1" and "2" it returns "1,2".
            get => Defects != null ? string.Join(",", Defects.Select(d => d.Id)) : null;
            set
            {
                // If the value is null...
                if (value == null)
                {
                    // ...reset the items
                    Defects = new ObservableCollection<Defect>();

                    // Filter the items
                    FilteredDefects = Defects.ToArray();
                    
                    // Leave
                    return;
                }

                // If the incoming value is the same as the current value, leave
                if (string.Equals(ListItems, value))
                {
                    // An unchanged list returns early so existing Defect instances and their
                    // layouts are not disposed and rebuilt on every binding refresh.
                    return;
                }

                // Assign the items
                Defects = new ObservableCollection<Defect>(
                    value.CsvSplit(StringSplitOptions.RemoveEmptyEntries).Select(i => new Defect(Imdb, DataSource, i, MessageProcessor.MessageProcessorViewModel, LayoutDefinition))
                );

                // Filter the items
                FilteredDefects = Defects.ToArray();
            }
        }

        /// <summary>
        /// The index type.
        /// </summary>
        public IndexType IndexType { get; set; }

        /// <summary>
        /// Gets the on tapped command.
        /// </summary>
        public ICommand OnTappedCommand { get; }

        /// <summary>
        /// Handles the tapped event asynchronously.
        /// </summary>
        /// <param name="point">The optionally tapped point.</param>
        private async Task OnTappedAsync(Point point)
        {
            // Wrap the following in a try-catch to prevent the application from crashing unexpectedly
            try
            {
                // If more can't be added, leave
                if (!CanAdd)
                {
                    // Leave
                    return;
                }

                // Begin the busy flow
                using (Manager.BeginBusy(false))
                {
                    // Handle event on another thread
                    await Task.Run(async () =>
                    {
                        // Determine whether we're within a zone
                        var zone = FetchZone(point);

                        // If we're not within a zone, leave
                        if (zone == null)
                        {
                            // Leave
                            return;
                        }

                        // Calculate the next index
                        var item = Defects.Select(d => d.Id).ToArray().GetNextIndex(IndexType);

                        // Extend the item list
                        var items = new System.Collections.Generic.List<string>(
                            Defects.Select(d => d.Id)
                        )
                        {
                            item
                        };
                        
                        // Determine the imdb to update
                        var imdb = UseIterationImdb
                            ? new Imdb(MessageProcessor.MessageProcessorViewModel, Imdb, true)
                            : Imdb;

                        // Assign the incremented list value to the form imdb
                        imdb[DataSource + ".ListItems"] = string.Join(",", items);

                        // Assign the incremented number value to the form imdb
                        imdb[DataSource + "." + item + ".Number"] = (items.Count()).ToString();
                        
                        // Assign the mark's zone to to the form imdb
                        imdb[DataSource + "." + item + ".Id"] = zone.Id;
                        
                        // Assign the mark's x coordinate to the form imdb
                        imdb[DataSource + "." + item + ".X"] = point.X.ToString(
                            System.Globalization.CultureInfo.InvariantCulture
                        );

                        // Assign the mark's y coordinate to the form imdb
                        imdb[DataSource + "." + item + ".Y"] = point.Y.ToString(
                            System.Globalization.CultureInfo.InvariantCulture
                        );

                        // Assign the mark's item id to the form imdb
                        imdb[DataSource + "." + item + ".ItemId"] = item;

                        // For each of the zone's data items
                        foreach (var dataItem in zone.DataItems)
                        {
                            // Assign the data item to the form imdb
                            imdb[DataSource + "." + item + "." + dataItem.Key] = dataItem.Value;
                        }

                        // Load the defect flow
                        var processor = await MessageProcessors.MessageProcessor.LoadMessageProcessorAsync(
                            MessageProcessor.MessageProcessorViewModel,
                            ItemTemplate,
                            DataSource + "." + item + ".",
                            MessageProcessor.ConfigurationPackage,
                            imdb,
                            false
                        );

                        // Move immediately to the defect forms
                        await MessageProcessor.MessageProcessorViewModel.NavigateFormAsync(processor, UseIterationImdb);
                    });
                }
            }
            // Log any errors
            catch (Exception e)
            {
                // Log the error
                Manager.Log(e);
            }
        }

        /// <summary>
        /// Gets the open item command.
        /// </summary>
        public ICommand OpenItemCommand { get; }

        /// <summary>
        /// Handles the edit item event asynchronously.
        /// </summary>
        /// <param name="defect">The mark to edit.</param>
        private async Task OpenItemAsync(Defect defect)
        {
            // Wrap the following in a try-catch to prevent the application from crashing unexpectedly
            try
            {
                // Begin the busy flow
                using (Manager.BeginBusy(false))
                {
                    // Handle event on another thread
                    await Task.Run(async () =>
                    {
                        // Determine the imdb to update
                        var imdb = UseIterationImdb
                            ? new Imdb(MessageProcessor.MessageProcessorViewModel, Imdb, true)
                            : Imdb;

                        // Load the defect flow
                        var processor = await MessageProcessors.MessageProcessor.LoadMessageProcessorAsync(
                            MessageProcessor.MessageProcessorViewModel,
                            ItemTemplate,
                            defect.Prefix,
                            MessageProcessor.ConfigurationPackage,
                            imdb,
                            false
                        );

                        // Move immediately to the defect forms
                        await MessageProcessor.MessageProcessorViewModel.NavigateFormAsync(processor, UseIterationImdb);
                    });
                }
            }
            // Log any errors and alert the user
            catch (Exception e)
            {
                // Log the error
                Manager.Log(e, defect?.Prefix);

                // Notify the user that processing failed
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToOpenItem");
            }
        }

        /// <summary>
        /// Gets the delete item command.
        /// </summary>
        public ICommand DeleteItemCommand { get; }

        /// <summary>
        /// Handles the delete item event asynchronously.
        /// </summary>
        /// <param name="defect">The mark to remove.</param>
        private async Task DeleteItemAsync(Defect defect)
        {
            // Wrap the following in a try-catch to prevent the application from crashing unexpectedly
            try
            {
                // Instance the lookup for this defect
                var lookup = "Lookup:" + defect.Prefix;

                // Find references to this defect
                var referentialErrors = MessageProcessor.MessageProcessorViewModel.Message.Imdb
                    .Where(kvp => kvp.Value != null && kvp.Value.Contains(lookup) && !kvp.Key.StartsWith(defect.Prefix))
                    .Union(
                        Imdb
                            .Where(kvp => kvp.Value != null && kvp.Value.Contains(lookup) && !kvp.Key.StartsWith(defect.Prefix))
                    )
                    .Select(kvp => kvp.Key)
                    .Distinct()
                    .Where(k => Imdb[k] != null && Imdb[k].Contains(lookup))
                    .ToArray();

                // If there are any referential errors...
                if (referentialErrors.Any())
                {
                    // ...display them
                    await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.UnableToRemoveItemReferentialIntegrity", string.Join(Environment.NewLine, referentialErrors));

                    // Leave
                    return;
                }

                // Confirm the action
                if (!await Manager.DisplayLocalisedQueryAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.ItemRemove", "Messages.Yes", "Messages.No"))
                {
                    // Leave
                    return;
                }

                // Remove the data items
                foreach (var key in Imdb.GetKeys(defect.Prefix))
                {
                    // Every key under the defect's prefix is nulled before ListItems is rewritten.
                    // This means no orphaned values remain for an id that GetNextIndex might hand
                    // out again later.
                    Imdb[key] = null;
                }

                // Get the current item list
                var items = Defects.ToList();

                // Remove the defect from the list
                items.Remove(defect);

                // Assign the item list to the form imdb
                Imdb[DataSource + ".ListItems"] = string.Join(",", items.Select(i => i.Id));

                // Take the list at once (the binding brings it only after this), so the defects
                // numbered below are the ones left
                ListItems = Imdb[DataSource + ".ListItems"];

                // Get the item list removed update script
                var updateScript = ItemTemplate.AttributeValue("UpdateScript");

                // If there's an update script...
                if (!string.IsNullOrEmpty(updateScript))
                {
                    // ...execute it
                    await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(updateScript, Imdb, Prefix);
                }

                // Instance the number
                var number = 0;

                // For each defect...
                foreach (var item in Defects)
                {
                    // Increment number
                    number++;

                    // ...assign the number
                    item.Number = number;
                }

                // Filter defects
                FilteredDefects = Defects.ToArray();
            }
            // Log any errors and alert the user
            catch (Exception e)
            {
                // Log the error
                Manager.Log(e, defect.Prefix ?? "");

                // Notify the user that deletion failed
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToDeleteItem");
            }
        }

        /// <summary>
        /// Gets the zoom command.
        /// </summary>
        public ICommand ZoomCommand { get; }

        /// <summary>
        /// Handles the zoom event asynchronously.
        /// </summary>
        private async Task ZoomAsync()
        {
            // Wrap the following in a try-catch to prevent the application from crashing unexpectedly
            try
            {
                // This passes the control itself, so the zoomed view shares the same Defects,
                // Zones and commands rather than a copy.
                await MessageProcessor.MessageProcessorViewModel.NavigateAnnotationAsync(this);
            }
            // Log any errors
            catch (Exception e)
            {
                // Log the error
                Manager.Log(e);
            }
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        public ObservableCollection<Defect> Defects
        {
            // Assigning a new collection disposes every defect in the old one, but only when
            // SetProperty reports a real change. Reassigning the same instance therefore leaves
            // its defects alive. Dispose sets this to null, which releases the current defects.
            get => _defects;
            set
            {
                // Cache the list
                var items = _defects;

                // If the value has been changed and we had an old value...
                if (SetProperty(ref _defects, value, "Defects") && items != null)
                {
                    // For each previous defect...
                    foreach (var defect in items)
                    {
                        // ...dispose of them
                        defect.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the filtered defects.
        /// </summary>
        public Defect[] FilteredDefects
        {
            // Every assignment in this class currently copies Defects in full, with no filter
            // applied, so this array is replaced rather than mutated to trigger change
            // notification.
            get => _filteredDefects;
            set => SetProperty(ref _filteredDefects, value, "FilteredDefects");
        }

        /// <summary>
        /// Gets or sets the image zones.
        /// </summary>
        public Zone[] Zones { get; set; }

        /// <summary>
        /// Fetches the zone matching the tapped point.
        /// </summary>
        /// <param name="point">The tapped point.</param>
        /// <returns>The matched zone or null.</returns>
        public Zone FetchZone(Point point)
        {
            // For each of the zones...
            foreach (var zone in Zones)
            {
                // If we're outside the zone's box, skip
                if (point.X < zone.MinX || point.X > zone.MaxX || point.Y < zone.MinY || point.Y > zone.MaxY)
                {
                    // Skip
                    continue;
                }

                // Is the result inside of the shape?
                var result = false;

                // Instance i & j to cache the current polygon line
                // i = current edge
                // j = previous edge
                // i = 0
                // j = 2
                // i = 1
                // j = 0
                // i = 2
                // j = 1
                int i = 0;
                // Ray-casting test: j starts at the last point so the first edge checked is the
                // closing edge from the last point back to the first. A horizontal ray from the
                // tap is counted against each edge, and an odd number of crossings means the tap
                // is inside. A zone with no points never toggles the result, so it never matches.
                int j = zone.Points.Length - 1;
                // With the edge checks below, i runs from 0 to Points.Length - 1 and j trails it
                // by one, wrapping to the last point on the first pass.
                while (i < zone.Points.Length)
                {
                    // Determine whether the edge line crosses the tap line
                    if (zone.Points[i].Y > point.Y != zone.Points[j].Y > point.Y && point.X < (zone.Points[j].X - zone.Points[i].X) * (point.Y - zone.Points[i].Y) / (zone.Points[j].Y - zone.Points[i].Y) + zone.Points[i].X)
                    {
                        // Each crossing flips the inside/outside state. For a square from (0,0) to
                        // (10,10) and a tap at (5,5), only the right-hand edge has an x-intercept
                        // of 10, which is greater than 5, so the result flips once and the tap is
                        // inside.
                        result = !result;
                    }

                    // Increment i & j
                    // i = 1
                    // j = 0
                    // i = 2
                    // j = 1
                    // i = 3 (end)
                    j = i++;
                }

                // If we're within the zone...
                if (result)
                {
                    // ...declare it
                    return zone;
                }
            }

            // We're not within a declared zone, declare so
            return null;
        }

        #endregion

        /// <summary>
        /// Represents an annotation defect.
        /// </summary>
        public class Defect : Binding.BindableBase
        {
            /// <summary>
            /// The defect number.
            /// </summary>
            private int _number;

            /// <summary>
            /// Whether this defect can be deleted.
            /// </summary>
            private bool _canDelete;

            /// <summary>
            /// The marker colour.
            /// </summary>
            private string _markerColour;

            /// <summary>
            /// Initializes a new instance of the <see cref="Defect"/> class.
            /// </summary>
            /// <param name="imdb">The imdb.</param>
            /// <param name="dataSource">The data source.</param>
            /// <param name="id">The identifier.</param>
            public Defect(
                Imdb imdb,
                string dataSource,
                string id,
                MessageProcessorViewModel messageProcessorViewModel,
                LayoutDefinition layoutDefinition
            )
            {
                // Assign the imdb
                Imdb = imdb;

                // Assign the prefix
                Prefix = dataSource + "." + id + ".";

                // Assign the id
                Id = id;

                // Wire up property changed events
                CreateBinding(() => Number, Prefix + "Number", new IntConverter());
                // X and Y are plain auto-properties that raise no change notification of their
                // own, so markers take their position only from the binding.
                CreateBinding(() => X, Prefix + "X", new DoubleConverter());
                CreateBinding(() => Y, Prefix + "Y", new DoubleConverter());
                // With no CanDelete value stored, the converter's default is true, so a defect is
                // deletable unless the data says otherwise.
                CreateBinding(() => CanDelete, Prefix + "CanDelete", new BoolConverter { DefaultValue = true });
                // The marker colour stays null when no value is stored under the defect's prefix.
                CreateBinding(() => MarkerColour, Prefix + "MarkerColour");

                // Generate the details layout
                Layout = new Layout(messageProcessorViewModel, m => m.Cast<MessageProcessorViewModel>().CurrentLocalisation, messageProcessorViewModel.Manager, messageProcessorViewModel.Message, Imdb, id, Prefix, layoutDefinition);
            }

            /// <summary>
            /// Releases the resources used by this defect.
            /// </summary>
            public override void Dispose()
            {
                // Dispose of the base class
                base.Dispose();

                // Get rid of the layout
                Layout?.Dispose();
            }

            /// <summary>
            /// Gets or sets the id.
            /// </summary>
            public string Id { get; set; }

            /// <summary>
            /// Gets or sets the visible index number.
            /// </summary>
            public int Number
            {
                // On load the number follows list order starting at 1, and after a deletion it is
                // renumbered from 1 again. A new defect stores items.Count as its number, the
                // count after the new id has been added.
                get => _number;
                set => SetProperty(ref _number, value, "Number");
            }

            /// <summary>
            /// Gets or sets the x click value.
            /// </summary>
            public double X { get; set; }

            /// <summary>
            /// Gets or sets the y click value.
            /// </summary>
            public double Y { get; set; }

            /// <summary>
            /// Gets or sets whether this defect can be deleted.
            /// </summary>
            public bool CanDelete
            {
                // Only the bound value sets this; it is not taken into account by the referential
                // check in DeleteItemAsync.
                get => _canDelete;
                set => SetProperty(ref _canDelete, value, "CanDelete");
            }

            /// <summary>
            /// Gets or sets the marker colour.
            /// </summary>
            public string MarkerColour
            {
                // The colour string is passed through from the data unchanged.
                get => _markerColour;
                set => SetProperty(ref _markerColour, value, "MarkerColour");
            }

            /// <summary>
            /// Gets the details layout.
            /// </summary>
            public Layout Layout { get; }
        }
    }
}
